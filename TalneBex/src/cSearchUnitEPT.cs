/*
 * Holds Pagerank, Alexa and inlink figures for one target URL and keeps a ready-made HTML fragment
 * of them in sHtml. The fragment is rebuilt in the constructor and in every metric setter, so
 * sHtml always matches the current numbers. It is a span wrapped in the begin and end comment
 * markers. The span holds up to three sections, in the order PR, Alexa and Inlinks. A section
 * appears only when both the toolbar and DOM display flags of its settings class are true. The
 * Alexa and Inlinks sections link to the target URL with an EPT_COMMAND query parameter added.
 */
using System;
using System.Text;
using libSystem;
using System.Windows.Forms;
using ObroVik.IE;

namespace TalneBex
{
    public class CSearchUnitEPT
    {
        /// <summary>
        /// These markers wrap every fragment produced by RebuildHtmlElement.
        /// </summary>
        public const string EPT_SEARCHUNIT_BEGIN = "<!--EPT::SEARCHUNIT_BEGIN-->";
        public const string EPT_SEARCHUNIT_END = "<!--EPT::SEARCHUNIT_END-->";

        /// <summary>
        /// Every metric starts at 0, and negative Pagerank or inlink values are shown as NA.
        /// </summary>
        private int m_iId = 0;
        private int m_iUrlPagerank = 0;
        private int m_iDomainPagerank = 0;

        private int m_iAlexaAverageRank = 0;
        private int m_iAlexaPreviousRank = 0;

        private int m_iUrlInlinks = 0;
        private int m_iDomainInlinks = 0;

        private string m_sTargetUrl = string.Empty;
        private string m_sHtml = string.Empty;

        public CSearchUnitEPT(int a_iId, string a_sTargetUrl)
        {
            m_iId = a_iId;
            m_sTargetUrl = a_sTargetUrl;
            RebuildHtmlElement();
        }

        public string sTargetUrl
        {
            get { return m_sTargetUrl; }
        }

        public string sHtml
        {
            get { return m_sHtml; }
        }

        public int iId
        {
            get { return m_iId; }
        }

        public int iUrlPagerank
        {
            get { return m_iUrlPagerank; }
            // Each setter rebuilds the whole fragment, so assigning all six metrics rebuilds it
            // six times.
            set { m_iUrlPagerank = value; RebuildHtmlElement(); }
        }

        public int iDomainPagerank
        {
            get { return m_iDomainPagerank; }
            set { m_iDomainPagerank = value; RebuildHtmlElement(); }
        }

        public int iAlexaAverageRank
        {
            get { return m_iAlexaAverageRank; }
            set { m_iAlexaAverageRank = value; RebuildHtmlElement(); }
        }

        public int iAlexaPreviousRank
        {
            get { return m_iAlexaPreviousRank; }
            set { m_iAlexaPreviousRank = value; RebuildHtmlElement(); }
        }

        public int iUrlInlinks
        {
            get { return m_iUrlInlinks; }
            set { m_iUrlInlinks = value; RebuildHtmlElement(); }
        }

        public int iDomainInlinks
        {
            get { return m_iDomainInlinks; }
            set { m_iDomainInlinks = value; RebuildHtmlElement(); }
        }

        private void RebuildHtmlElement()
        {
            StringBuilder oSb = new StringBuilder();
            oSb.Append(EPT_SEARCHUNIT_BEGIN);
            // The id and name both carry the unit id, so id 7 gives talnebex_search7 for each.
            oSb.Append("<br /><span style='background-color:#ffffcc;border-style:solid;border-width:1px;border-color:gray;color:red;font-size:10pt;' class='talnebex' id='talnebex_search" + this.iId.ToString() +"' name='talnebex_search" + this.iId.ToString() + "'>");
            oSb.Append(this.sBuildPagerankString());
            oSb.Append(this.sBuildAlexaDataString());
            oSb.Append(this.sBuildYabooInlinksString());
            oSb.Append("&nbsp;</span>");
            oSb.Append(EPT_SEARCHUNIT_END);
            m_sHtml = oSb.ToString();
        }

        private string sBuildAlexaDataString()
        {
            string sPreviousRank;

            if(CAlexaSettings.bDisplayOnToolbar && CAlexaSettings.bDisplayOnDom)
            {
                // A positive previous rank prints red with a minus sign, and zero or negative
                // prints green with a plus: 5 gives (-5), -3 gives (+3) and 0 gives (+0).
                if(this.m_iAlexaPreviousRank > 0)
                    sPreviousRank = "<span style='color:red;'>(-" + Math.Abs(this.m_iAlexaPreviousRank).ToString() + ")</span>";
                else
                    sPreviousRank = "<span style='color:green;'>(+" + Math.Abs(this.m_iAlexaPreviousRank).ToString() + ")</span>";


                // The average rank is printed as is, with no NA case, so -1 appears as -1.
                return " / <b><a href='" + CUri.AddQueryParameter(this.m_sTargetUrl, "EPT_COMMAND", "alexa_data") + "'>Alexa</a>:</b> " + this.iAlexaAverageRank.ToString() + " " + sPreviousRank;
            }
            else
            {
                return string.Empty;
            }
        }

        private string sBuildYabooInlinksString()
        {
            string sReturn;
            string sUrlInlinks;
            string sDomainInlinks;

            if (CYahooInlinksSettings.bDisplayOnToolbar && CYahooInlinksSettings.bDisplayOnDom)
            {
                sReturn = string.Empty;
                sUrlInlinks = "NA";
                sDomainInlinks = "NA";

                // Non-negative counts are formatted by csText.sNumberFormat with the "SHORT"
                // style; negative counts stay NA.
                if (this.m_iUrlInlinks >= 0)
                    sUrlInlinks = csText.sNumberFormat(this.m_iUrlInlinks, "SHORT");

                if (this.m_iDomainInlinks >= 0)
                    sDomainInlinks = csText.sNumberFormat(this.m_iDomainInlinks, "SHORT");

                // Both -1 gives a sum of -2 and so NA. Both 120 gives a single figure. URL -1 with
                // domain 5 sums to 4, so the result is NA followed by the formatted 5 in brackets.
                if (this.m_iUrlInlinks + this.m_iDomainInlinks < 0)
                    sReturn = "NA";
                else if (this.m_iUrlInlinks == this.m_iDomainInlinks)
                    sReturn = sUrlInlinks;
                else
                    sReturn = sUrlInlinks + " (" + sDomainInlinks + ")";

                return " / <b><a href='" + CUri.AddQueryParameter(this.m_sTargetUrl, "EPT_COMMAND", "inlinks") + "'>Inlinks</a>:</b> " + sReturn;
            }
            else
            {
                return string.Empty;
            }
        }

        private string sBuildPagerankString()
        {
            string sReturn;
            string sUrlPagerank;
            string sDomainPagerank;

            if (CGooglePagerankSettings.bDisplayOnToolbar && CGooglePagerankSettings.bDisplayOnDom)
            {
                sReturn = string.Empty;
                sUrlPagerank = "NA";
                sDomainPagerank = "NA";

                if (this.m_iUrlPagerank >= 0)
                    sUrlPagerank = this.m_iUrlPagerank.ToString();

                if (this.m_iDomainPagerank >= 0)
                    sDomainPagerank = this.m_iDomainPagerank.ToString();

                // Here the next if/else always runs and overwrites sReturn. URL -1 with domain 3
                // gives "NA (3)", and both -1 gives NA only through sUrlPagerank.
                if (this.m_iUrlPagerank + this.m_iDomainPagerank < 0)
                    sReturn = "NA";

                if (this.m_iUrlPagerank == this.m_iDomainPagerank)
                    sReturn = sUrlPagerank;
                else
                    sReturn = sUrlPagerank + " (" + sDomainPagerank + ")";

                // As the first section, it opens with a space rather than " / " and has no link.
                return " <b>PR:</b> " + sReturn;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
