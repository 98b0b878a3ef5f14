/*
 * Parses Ad elements from an XML document into a list of CAd objects and lets callers append, trim
 * and index them. The same list, in insertion order, feeds three outputs: a comma-separated
 * product-id string, an XML block with CDATA text, and an HTML table of linked titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using libSystem;

public class CAds {
    private List<CAd> m_oaAds = new List<CAd>();

    public CAds() {        
    }

    public CAds(XmlDocument a_oXml) {
        // Picks Ad elements at any depth, in document order. Each one must carry an AdProductId
        // attribute; otherwise the attribute lookup returns null and reading Value throws.
        XmlNodeList oNodeAds = a_oXml.SelectNodes("descendant::Ad");
        for (int iAdCounter = 0; iAdCounter < oNodeAds.Count; iAdCounter++) {
            CAd oAd = new CAd();

            XmlNode oAdNode      = oNodeAds[iAdCounter];
            XmlNodeList oAdNodes = null;

            oAd.sAdProductId = csConvert.sValidString(oAdNode.Attributes["AdProductId"].Value);
            oAdNodes = oAdNode.ChildNodes;

            // Only direct children named Title, Description or Link are read, and a repeated child
            // overwrites the earlier one.
            for (int i = 0; i < oAdNodes.Count; i++) {
                switch (oAdNodes[i].Name) {
                    case "Title":
                        oAd.sTitle = oAdNodes[i].InnerText;
                        break;
                    case "Description":
                        oAd.sDescription = oAdNodes[i].InnerText;
                        break;
                    case "Link":
                        oAd.sLink = oAdNodes[i].InnerText;
                        break;
                    default:
                        break;
                }
            }

            Add(oAd);
        }
    }

    /// <summary>
    /// Add one Ad
    /// </summary>
    public void Add(CAd a_oAd) {
        m_oaAds.Add(a_oAd);
    }

    public void Add(CAds a_oAds) {
        for (int i = 0; i < a_oAds.iCount; i++) m_oaAds.Add(a_oAds[i]);
    }

    /// <summary>
    /// Keeps the first a_iMaxAds ads by removing index a_iMaxAds until the count matches. With 5
    /// ads and a limit of 3, index 3 is removed twice.
    /// </summary>
    public void Truncate(int a_iMaxAds) {
        while (iCount > a_iMaxAds) m_oaAds.RemoveAt(a_iMaxAds);
    }

    public string sProductIdsCsv() {
        string sProductIds = string.Empty;

        for (int i = 0; i < m_oaAds.Count; i++)
            sProductIds += "," + m_oaAds[i].sAdProductId;

        // Each id was prefixed with a comma, so the leading comma is stripped here. Ids a and b
        // build ",a,b" and return "a,b"; an empty list returns an empty string.
        if (sProductIds.Length > 0) sProductIds = sProductIds.Remove(0, 1);
        return sProductIds;
    }

    public int iCount {
        get {
            return m_oaAds.Count;
        }
    }

    public CAd this[int a_iAdOrder] {
        get {
            return m_oaAds[a_iAdOrder];
        }
    }

    public string sXml() {
		StringBuilder sbXml = new StringBuilder();
		
		sbXml.Append( "<Ads Count=\"" + m_oaAds.Count.ToString() + "\">" );
		
		for( int iI = 0; iI < m_oaAds.Count; iI++ ) {
			sbXml.Append( "<Ad Order=\"" + ( iI + 1 ).ToString() + "\" AdProductId=\"" + SecurityElement.Escape( m_oaAds[iI].sAdProductId ) + "\">" );
			sbXml.Append( "<Title><![CDATA[" + sCDataContent( m_oaAds[iI].sTitle ) + "]]></Title>" );
			sbXml.Append( "<Description><![CDATA[" + sCDataContent( m_oaAds[iI].sDescription ) + "]]></Description>" );
			sbXml.Append( "<Link><![CDATA[" + sCDataContent( m_oaAds[iI].sLink ) + "]]></Link>" );
			sbXml.Append( "</Ad>" );
		}
		
		sbXml.Append( "</Ads>" );
		
		return sbXml.ToString();
	}

    internal static string sCDataContent(string a_sValue) {
        if (a_sValue == null) return a_sValue;
        // A literal ]]> would close the CDATA section early, so it is split across two sections.
        // For example, a]]>b becomes a]]]]><![CDATA[>b, which reads back as a]]>b.
        return a_sValue.Replace("]]>", "]]]]><![CDATA[>");
    }

    public string sVerticalAdsBlock() {
        StringBuilder sbAdsBlockHtml = new StringBuilder();

        sbAdsBlockHtml.Append("<table style='text-align:left;font-family:arial;' cellpadding='0' cellspacing='0'>");
        sbAdsBlockHtml.Append("<tr><td colspan='2' style='text-align:center;font-weight:bold;font-size:9pt;'>Editor's Picks</td></tr>");
        sbAdsBlockHtml.Append("<tr><td style='height:10px;'></td></tr>");

        for (int i = 0; i < m_oaAds.Count; i++) {
            // The rule is added only before the second ad, so it separates the first ad from the
            // rest.
            if (i == 1) sbAdsBlockHtml.Append("<tr><td colspan='2'><hr/></td></tr>");
            sbAdsBlockHtml.Append("<tr>");
            sbAdsBlockHtml.Append("<td style='vertical-align:top;'><img src='http://www.toolbar-site.example/toolbar/images/star.gif'/></td>");
            sbAdsBlockHtml.Append("<td style='font-size:9pt;'><a target='_blank' href='" + WebUtility.HtmlEncode(m_oaAds[i].sLink) + "'>" + sFormatAdText(m_oaAds[i].sTitle, 25) + "</a></td>");
            sbAdsBlockHtml.Append("</tr>");
            sbAdsBlockHtml.Append("<tr><td style='height:10px;'></td></tr>");
        }

        sbAdsBlockHtml.Append("</table>");

        return sbAdsBlockHtml.ToString();
    }

    /// <summary>
    /// Wraps a title into a bold blue first span and a black second span. Before each later word,
    /// it takes the decoded text so far, subtracts the opening tag length, adds the word's length
    /// and compares the result with a_iLettersInTitle. With a limit of 25 and the title Best deals
    /// on summer travel gear, 21 characters plus the 6 of travel exceed 25, so the break falls
    /// before travel. A null title throws at Split.
    /// </summary>
    private string sFormatAdText(string a_sAdText, int a_iLettersInTitle) {
        string[] oWords          = a_sAdText.Split(' ');
        string sFormattedAdText  = string.Empty;
        bool bInFirstLine        = false;

        for (int i = 0; i < oWords.Length; i++) {
            if (i == 0) {
                sFormattedAdText += "<span style='font-weight:bold;color:blue;'>";
                bInFirstLine = true;
            }
            else if (bInFirstLine && WebUtility.HtmlDecode(sFormattedAdText).Length + oWords[i].Length - "<span style='font-weight:bold;color:blue;'>".Length > a_iLettersInTitle) {
                sFormattedAdText += "</span><br /><span style='color:black;text-decoration:none;'>";
                bInFirstLine      = false;
            }

            sFormattedAdText += WebUtility.HtmlEncode(oWords[i]) + " ";
        }

        sFormattedAdText += "</span>";

        return sFormattedAdText;
    }
}
