using System;
using libSystem;
using System.IO;
using System.Xml;

namespace TalneBex
{
    /// <summary>
    /// Looks up inlink counts for both the site root and the exact page of one URL.
    /// </summary>
    public class CYahooInlinksPlugin : CToolbarPlugin
    {
        /// <summary>
        /// -1 means unknown. It stays -1 until Start finishes and again whenever a lookup fails.
        /// </summary>
        private int m_iUrlInlinks = -1;
        private int m_iDomainInlinks = -1;

        private string m_sUrl = string.Empty;
        private callbackYahooInlinks m_fnCallback = null;

        public CYahooInlinksPlugin(string a_sUrl, callbackYahooInlinks a_fnCallback)
        {
            m_sUrl = a_sUrl;
            m_fnCallback = a_fnCallback;
        }

        public string sUrl
        {
            get
            {
                return m_sUrl;
            }
        }

        public callbackYahooInlinks fnCallback
        {
            get
            {
                return m_fnCallback;
            }
        }

        public int iUrlInlinks
        {
            get
            {
                return m_iUrlInlinks;
            }
        }

        public int iDomainInlinks
        {
            get
            {
                return m_iDomainInlinks;
            }
        }

        /// <summary>
        /// The domain lookup runs before the page lookup. The callback runs only if Start gets
        /// through both lookups.
        /// </summary>
        protected override void Start()
        {
            CUri oUri = CUriFactory.Create(m_sUrl);
            m_iDomainInlinks = iGetYahooInlinks(oUri.Scheme + "://" + oUri.Host);
            m_iUrlInlinks    = iGetYahooInlinks(oUri.Scheme + "://" + oUri.Host + oUri.AbsolutePath);
       
            if (m_fnCallback != null) m_fnCallback(this);
        }

        /// <summary>
        /// Any failure, including a bad response, is logged and turned into -1 so that one lookup
        /// cannot stop the other.
        /// </summary>
        private int iGetYahooInlinks(string a_sDomain)
        {
            int iRet = -1;

            try
            {
                string sHttpRes = csHttp.GetDocumentFromUrl(sGetYahooInlinksUrl(a_sDomain));
                if (sHttpRes != null)
                    iRet = iGetYahooInlinksFromResponse(sHttpRes);
            }
            catch (Exception oException)
            {
                CExceptionsDrain.OnException(oException);
                iRet = -1;
            }

            return iRet;
        }

        private string sGetYahooInlinksUrl(string a_sDomain)
        {
            // The query value is put in as it stands, without URL encoding.
            string sUrl = "http://search.yahooapis.com/SiteExplorerService/V1/inlinkData?appid=YOUR_YAHOO_APP_ID&query=~~DOMAIN~~&results=100&omit_inlinks=domain";
            return sUrl.Replace("~~DOMAIN~~", a_sDomain);
        }

        private int iGetYahooInlinksFromResponse(string a_sText)
        {
            XmlDocument oXmlDoc = new XmlDocument();
            // With no resolver, the XML load does not fetch external DTDs or entities.
            oXmlDoc.XmlResolver = null;
            oXmlDoc.LoadXml(a_sText);

            XmlNodeList oResultSetNodes = oXmlDoc.GetElementsByTagName("ResultSet");
            // A response with no ResultSet element gives -1. A ResultSet without the count
            // attribute throws, and the caller catches it.
            if (oResultSetNodes.Count > 0)
                return Convert.ToInt32(oResultSetNodes[0].Attributes["totalResultsAvailable"].Value);
            else
                return -1;
        }
    }
}
