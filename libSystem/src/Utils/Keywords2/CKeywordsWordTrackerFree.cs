/*
 * Scrapes keyword suggestions for the root keyword from a web page and handles a captcha in two
 * rounds. When the page carries the captcha element, ParseKeywordsFromDocument records the image
 * URL and the hidden "random" value, sets bIsCaptchaRequested and returns -1. The caller then
 * shows sCaptchaImageUrl, assigns sCaptchaPassword and calls iParse again, which builds the
 * captcha URL from those values. Otherwise, rows between <tbody> and </tbody> become CKeyword
 * entries.
 */
using System;
using System.Web;

namespace libSystem.Utils.Keywords2
{
    public class CKeywordsWordTrackerFree : CKeywordsWithParser
    {
        const string m_sUrl = "http://freekeywords.wordtracker.com/keyword-suggestion-tool.html?seed=~~KEYWORD~~&adult_filter=remove_offensive&suggest=Hit+Me";
        const string m_sCaptchaUrl = "http://freekeywords.wordtracker.com/keyword-suggestion-tool.html?password=~~PASSWORD~~&random=~~RANDOM~~&seed=~~KEYWORD~~";

        bool m_bIsCaptchaRequested = false;
        string m_sCaptchaRandom = string.Empty;
        string m_sCaptchaPassword = string.Empty;
        string m_sCaptchaImageUrl = string.Empty;

        public CKeywordsWordTrackerFree(string a_sRootKeyword)
            : base(a_sRootKeyword)
        {

        }

        public override int iParse()
        {
            string html = sGetKeywordsHtmlDocument();
            if (html == null)
                return -1;
            return ParseKeywordsFromDocument(html);
        }

        bool bIsCaptchaNeeded(string a_sHtmlString)
        {
            // The HTML is written into a COM HTML document, so the captcha element and input
            // fields are found through the DOM rather than by string search.
            mshtml.IHTMLDocument doc = new mshtml.HTMLDocumentClass();
            mshtml.IHTMLDocument2 doc2 = (mshtml.IHTMLDocument2)doc;
            doc2.write(new Object[] { a_sHtmlString });
            string sCaptchaText = "captchas.net";

            mshtml.IHTMLElement captchaElement = ((mshtml.IHTMLDocument3)doc2).getElementById(sCaptchaText);
            if (captchaElement != null)
            {
                //capture captcha image file
                //capture imput "random"
                mshtml.IHTMLElementCollection tags = ((mshtml.IHTMLDocument3)doc2).getElementsByTagName("input");
                foreach (mshtml.IHTMLElement element in tags)
                {
                    // Takes the value of the first input named "random". If no such input exists,
                    // m_sCaptchaRandom keeps its previous value.
                    if (((Object)element.getAttribute("name", 0)).ToString() == "random")
                    {
                        m_sCaptchaRandom = ((Object)element.getAttribute("value", 0)).ToString();
                        break;
                    }
                }
                m_sCaptchaImageUrl = ((Object)captchaElement.getAttribute("src", 0)).ToString();
                m_bIsCaptchaRequested = true;
                return true;
            }
            else
            {
                // Clearing the flag here sends the next iParse back to the plain seed URL.
                m_bIsCaptchaRequested = false;
                return false;
            }
        }
        int ParseKeywordsFromDocument(string a_sHtmlString)
        {
            if (bIsCaptchaNeeded(a_sHtmlString))
                return -1;

            int nBeginningQuotesPosition = 0;
            int nClosingQuotesPosition = 0;
            int nSearchesStart = 0;

            nSearchesStart = a_sHtmlString.IndexOf("<tbody>");
            if (nSearchesStart < 0)
                return oKeywords.Count;
            int iEnd = a_sHtmlString.IndexOf("</tbody>", nSearchesStart);

            // Each pass reads one row. The text from "<td>" to its "</td>" gives the search count,
            // and the text between the next "\">" and "</a>" gives the phrase. The loop ends once
            // it passes iEnd or finds no further "<td>".
            while (nSearchesStart < iEnd && nSearchesStart > 0)
            {
                CKeyword oKeyword = new CKeyword();

                nSearchesStart = a_sHtmlString.IndexOf("<td>", nSearchesStart);
                if (nSearchesStart > iEnd || nSearchesStart < 0)
                {
                    break;
                }
                nClosingQuotesPosition = a_sHtmlString.IndexOf("</td>", nSearchesStart);
                string sSearches = a_sHtmlString.Substring(
                    nSearchesStart, nClosingQuotesPosition - nSearchesStart);
                // The slice still starts with "<td>", as in "<td>57", so csText.sExtractNumber
                // pulls out the number before conversion.
                oKeyword.iSearches = Convert.ToInt32(csText.sExtractNumber(sSearches));

                nSearchesStart = a_sHtmlString.IndexOf("\">", nClosingQuotesPosition);
                nClosingQuotesPosition = a_sHtmlString.IndexOf("</a>", nSearchesStart);
                // Skips the two characters of "\">" so the phrase starts right after the tag: <a
                // href="x">blue shoes</a> gives "blue shoes".
                nSearchesStart += 2;
                oKeyword.sKeyword = a_sHtmlString.Substring(
                    nSearchesStart,
                    nClosingQuotesPosition - nSearchesStart);
                string[] kw = oKeyword.sKeyword.Split(' ');
                // Phrases of more than ten space-separated words are dropped. The positions have
                // already advanced, so the loop moves on to the next row.
                if (kw.Length > 10)
                    continue;

                Add(oKeyword);
            }
            return oKeywords.Count;
        }

        string sGetKeywordsHtmlDocument()
        {
            string sSeed, sUrl;
            if (!m_bIsCaptchaRequested)
            {
                sSeed = HttpUtility.UrlEncode(sRootKeyword);
                sUrl = m_sUrl.Replace("~~KEYWORD~~", sSeed);
                return csHttp.GetDocumentFromUrl(sUrl);
            }
            else
            {
                // The captcha URL gets the seed URL-encoded, spaces as '+'.
                sSeed = HttpUtility.UrlEncode(sRootKeyword);
                sUrl = m_sCaptchaUrl;
                sUrl = sUrl.Replace("~~KEYWORD~~", sSeed);
                // The random and password values are inserted as they are, without URL encoding.
                sUrl = sUrl.Replace("~~RANDOM~~", m_sCaptchaRandom);
                sUrl = sUrl.Replace("~~PASSWORD~~", m_sCaptchaPassword);
                return csHttp.GetDocumentFromUrl(sUrl);
            }

        }
        public string sURL
        {
            get { return m_sUrl; }
        }
        public string sCaptchaPassword
        {
            set { m_sCaptchaPassword = value; }
        }
        public string sCaptchaImageUrl
        {
            get { return m_sCaptchaImageUrl; }
        }
        public bool bIsCaptchaRequested
        {
            get { return m_bIsCaptchaRequested; }
        }
    }
}
