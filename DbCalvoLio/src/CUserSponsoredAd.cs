/*
 * Holds one user's sponsored ad in memory and converts it between a database row
 * (UserSponsoredAdsRecord), an XML fragment read by the XmlDocument constructor, and the string
 * built by sXml. Text, link and the enabled flag can be changed through properties. Status,
 * clicks, credit tiers and both timestamps have no setter and are set only by a constructor. sXml
 * writes the same element names the XML constructor looks for, so a round trip keeps every value
 * except the two dates, which sXml does not write.
 */
using System.Xml;
using System.Text;
using DbCalvoLio;
/// <summary>
/// Summary description for CUserSponsoredAd
/// </summary>
public class CUserSponsoredAd
{

    bool m_bEnabled = false;
    string m_sText = string.Empty;
    string m_sLink = string.Empty;
    /// <summary>
    /// 1 Jan 2000 is the default when no database row is given, and it also stays after XML parsing
    /// because the XML has no time element.
    /// </summary>
    System.DateTime m_dtTimeChanged = new System.DateTime(2000, 1, 1);
    AD_STATUS m_eStatus = AD_STATUS.PENDING;
    int m_iClicks = 0;
    System.DateTime m_dtLastClickTime = new System.DateTime(2000, 1, 1);
    int m_iCreditTier1 = 0;
    int m_iCreditTier2 = 0;

    /// <summary>
    /// Both constructors cast a plain int to this enum, so an unlisted number such as 5 is kept as
    /// an unnamed value and is not rejected.
    /// </summary>
    public enum AD_STATUS
    {
        REJECTED = -1,
        PENDING = 0,
        APPROVED = 1,
    }

    public CUserSponsoredAd()
	{
	}

    /// <summary>
    /// Copies the nine ad columns of the row; the user id is not kept, so the object alone cannot
    /// tell which user the ad belongs to.
    /// </summary>
    public CUserSponsoredAd(UserSponsoredAdsRecord a_dbUserSponsoredAdsRecord)
    {
        m_bEnabled = a_dbUserSponsoredAdsRecord.bAdEnabled;
        m_sText = a_dbUserSponsoredAdsRecord.sAdText;
        m_sLink = a_dbUserSponsoredAdsRecord.sAdLink;
        m_dtTimeChanged = a_dbUserSponsoredAdsRecord.dTimeChanged;
        m_eStatus = (AD_STATUS)a_dbUserSponsoredAdsRecord.iStatus;
        m_iClicks = a_dbUserSponsoredAdsRecord.iClicks;
        m_dtLastClickTime = a_dbUserSponsoredAdsRecord.dLastClickTime;
        m_iCreditTier1 = a_dbUserSponsoredAdsRecord.iCreditTier1;
        m_iCreditTier2 = a_dbUserSponsoredAdsRecord.iCreditTier2;
    }


    public CUserSponsoredAd(XmlDocument a_oXml)
    {

        // Searches for UserSponsoredAd at any depth and reads only the first match; if there is
        // none, every field keeps its default.
        XmlNodeList _nodelist = a_oXml.SelectNodes("descendant::UserSponsoredAd");
        if (_nodelist.Count > 0)
        {
            XmlNode _node = _nodelist[0];

            XmlNodeList _childlist = _node.ChildNodes;

            for (int i = 0; i < _childlist.Count; i++)
            {
                // Element names must match exactly, including the lower-case s in
                // UserSponsoredAdstatus, and unknown children are ignored.
                switch (_childlist[i].Name)
                {
                    case "UserSponsoredAdText":
                        {
                            m_sText = _childlist[i].InnerText;
                            break;
                        }
                    case "UserSponsoredAdLink":
                        {
                            m_sLink = _childlist[i].InnerText;
                            break;

                        }
                    case "UserSponsoredAdEnabled":
                        {
                            // Accepts True or False in any letter case, which is what
                            // bool.ToString writes in sXml; any other text throws FormatException.
                            m_bEnabled = System.Convert.ToBoolean(_childlist[i].InnerText);
                            break;

                        }
                    case "UserSponsoredAdstatus":
                        {
                            // Non-numeric text throws FormatException; for example "1" becomes
                            // APPROVED.
                            m_eStatus = (AD_STATUS)System.Convert.ToInt32(_childlist[i].InnerText);
                            break;

                        }
                    case "UserSponsoredAdClicks":
                        {
                            m_iClicks = System.Convert.ToInt32(_childlist[i].InnerText);
                            break;

                        }
                    case "UserSponsoredAdCreditTier1":
                        {
                            m_iCreditTier1 = System.Convert.ToInt32(_childlist[i].InnerText);
                            break;

                        }
                    case "UserSponsoredAdCreditTier2":
                        {
                            m_iCreditTier2 = System.Convert.ToInt32(_childlist[i].InnerText);
                            break;

                        }

                }

            }
        }

    }

    public bool bEnabled
    {
        set { m_bEnabled = value; }
        get { return m_bEnabled; }
    }

    public string sText
    {
        set { m_sText = value; }
        get { return m_sText; }
    }

    public string sLink
    {
        set { m_sLink = value; }
        get { return m_sLink; }
    }

    /// <summary>
    /// From here on the properties have no setter, so these values change only through a
    /// constructor.
    /// </summary>
    public System.DateTime dtTimeChanged
    {
        get { return m_dtTimeChanged; }
    }

    public AD_STATUS eStatus
    {
        get { return m_eStatus; }
    }


    public int iClicks
    {
        get { return m_iClicks; }
    }

    public System.DateTime dtLastClickTime
    {
        get { return m_dtLastClickTime; }
    }

    public int iCreditTier1
    {
        get { return m_iCreditTier1; }
    }

    public int iCreditTier2
    {
        get { return m_iCreditTier2; }
    }




    /// <summary>
    /// Builds the fragment by string concatenation and wraps every value in CDATA. Text and link
    /// first pass through CAds.sCDataContent, while the numbers and the boolean are written
    /// directly. For example, an enabled, approved ad with 3 clicks writes True, 1 and 3.
    /// </summary>
    public string sXml()
    {
        StringBuilder _sb = new StringBuilder();

        _sb.Append("<UserSponsoredAd>");
        _sb.Append("<UserSponsoredAdText><![CDATA[" + CAds.sCDataContent(m_sText) + "]]></UserSponsoredAdText>");
        _sb.Append("<UserSponsoredAdLink><![CDATA[" + CAds.sCDataContent(m_sLink) + "]]></UserSponsoredAdLink>");
        _sb.Append("<UserSponsoredAdEnabled><![CDATA[" + m_bEnabled.ToString() + "]]></UserSponsoredAdEnabled>");
        _sb.Append("<UserSponsoredAdstatus><![CDATA[" + ((int)m_eStatus).ToString() + "]]></UserSponsoredAdstatus>");
        _sb.Append("<UserSponsoredAdClicks><![CDATA[" + m_iClicks.ToString() + "]]></UserSponsoredAdClicks>");
        _sb.Append("<UserSponsoredAdCreditTier1><![CDATA[" + m_iCreditTier1.ToString() + "]]></UserSponsoredAdCreditTier1>");
        _sb.Append("<UserSponsoredAdCreditTier2><![CDATA[" + m_iCreditTier2.ToString() + "]]></UserSponsoredAdCreditTier2>");
        _sb.Append("</UserSponsoredAd>");

        return _sb.ToString();
    }

}
