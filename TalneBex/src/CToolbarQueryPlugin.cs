/*
 * Runs one of three account requests against a toolbar web service and exposes what the reply
 * contained. A caller first picks the request with one of the public Query, Signup or SendPassword
 * methods, which only store the command and its inputs in fields. When the Start override runs, it
 * dispatches on the stored command to a private parameterless method of the same name. That method
 * builds a GET URL from the fields, fetches an XML reply through csHttp, and copies elements from
 * the reply into result fields read back through the properties. Start then invokes the stored
 * callback even when the request threw, so the callback sees whatever state was reached.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using libSystem;
using System.Web;

namespace TalneBex
{
    /// <summary>
    /// An instance holds one pending command at a time. Calling a setup method again overwrites the
    /// command and the fields that method assigns, while fields it does not touch keep their
    /// earlier values, including results from a previous run.
    /// </summary>
    public class CToolbarQueryPlugin : CToolbarPlugin
    {
        #region Consts
        /// <summary>
        /// Each private request method replaces the ~~COMMAND~~ token with query, signup or
        /// send_password. The template already carries a query string, so every later parameter is
        /// appended with &amp; rather than ?.
        /// </summary>
        private const string sToolbarQueriesUrl = "https://queries.toolbar.example/?pg=~~COMMAND~~";
        /// <summary>
        /// Used as the failure message when the reply is null or a required element is missing.
        /// </summary>
        private const string sIlligalServerResponse = "Illigal server response. Please try again.";
        #endregion

        #region Enums
        /// <summary>
        /// With NoCommand, Start dispatches nothing and only runs the callback.
        /// </summary>
        public enum eCOMMAND
        {
            NoCommand,
            Query,
            Signup,
            SendPassword,
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Written by the public setup methods and read by Start to choose the request.
        /// </summary>
        private eCOMMAND m_eCommand = eCOMMAND.NoCommand;

        /// <summary>
        /// These hold false and empty until a command sets them. Only the private Query resets
        /// them, to success with an empty message, before it starts.
        /// </summary>
        private bool m_bResult = false;
        private string m_sResultMessage = string.Empty;
        
        //Query Params:
        private int m_iUserId = 0;
        private string m_sToolbarId = string.Empty;        
        private int m_iToolbarVersionId = 0;
        private int m_iVersionEpkId = 0;

        //Signup Params:
        private string m_sFirstName = string.Empty;
        private string m_sLastName = string.Empty;

        //Command Params:
        private string m_sUsername = string.Empty;
        private string m_sPassword = string.Empty;

        /// <summary>
        /// Null means the parameter is left out of the query URL. A successful Query reply may
        /// overwrite these fields with the server's values.
        /// </summary>
        private string m_sClickbankId = null;
        private string m_sAffiliateProductIds = null;
        private string m_sUpsellProductId = null;
        private bool m_bStatistics = false;
        private bool m_bAffiliateAds = false;
        private int m_iAffiliateRawClicks = 0;
        private int m_iAffiliateUniqueClicks = 0;
        private int m_iAffiliateConversion = 0;
        
        /// <summary>
        /// Set when any user sponsored ad flag is given. All three ad fields are then sent, and the
        /// parts not named by a flag carry whatever m_oUserSponsoredAd already held.
        /// </summary>
        private bool m_bUpdateUserSponsoredAd = false;

        //Query Ouput Params:
        private CToolbarVersion m_oAutoupdateVersion = new CToolbarVersion(0, "");
        private CToolbarVersion m_oPublishedVersion = new CToolbarVersion(0, "");
        private CToolbarVersion m_oAutoupdateVersionEpk = new CToolbarVersion(0, "");
        private CToolbarVersion m_oPublishedVersionEpk = new CToolbarVersion(0, "");
        private CAds m_oAds = new CAds();

        private CUserSponsoredAd m_oUserSponsoredAd = new CUserSponsoredAd();

        //Debug:
        private string m_sRequestUrl = string.Empty;
        private string m_sResponseXml = string.Empty;

        /// <summary>
        /// Invoked with this instance from the finally block of Start.
        /// </summary>
        private callbackToolbarQuery m_fnCallback = null;
        #endregion

        #region CToolbarQueryPlugin
        public CToolbarQueryPlugin(callbackToolbarQuery a_fnCallback)
        {
            m_eCommand = eCOMMAND.NoCommand;
            m_fnCallback = a_fnCallback;
        }

        #region Query
        /// <summary>
        /// Unlike the flags overload, this one leaves the version ids, affiliate fields and ad flag
        /// from any earlier call in place, so Query sends them again.
        /// </summary>
        public void Query(string a_sUsername, string a_sPassword)
        {
            m_eCommand = eCOMMAND.Query;
            m_sUsername = a_sUsername;
            m_sPassword = a_sPassword;
        }

        /// <summary>
        /// Every optional input is reset to its default first, so only the flags in this call are
        /// sent. For repeated flags of one kind the last wins: flags "5" then "7" for
        /// TOOLBAR_VERSION_ID send verid=7. Flags outside the listed cases are ignored. Exceptions
        /// go to CExceptionsDrain rather than to the caller, and fields assigned before the throw
        /// keep their new values.
        /// </summary>
        public void Query(string a_sUsername, string a_sPassword, params CToolbarQueryFlag[] a_oaFlags)
        {
            try
            {
                m_eCommand = eCOMMAND.Query;
                m_iToolbarVersionId = 0;
                m_iVersionEpkId = 0;
                m_sUsername = a_sUsername;
                m_sPassword = a_sPassword;
                m_bStatistics = false;
                m_bAffiliateAds = false;
                m_sClickbankId = null;
                m_sAffiliateProductIds = null;
                m_sUpsellProductId = null;
                m_bUpdateUserSponsoredAd = false;

                for (int i = 0; i < a_oaFlags.Length; i++)
                {
                    switch (a_oaFlags[i].eFlag)
                    {
                        case QUERY_FLAGS.AFF_STATISTICS: m_bStatistics = true; break;
                        case QUERY_FLAGS.AFF_CLICKBANK_ID: m_sClickbankId = a_oaFlags[i].sValue; break;
                        case QUERY_FLAGS.AFF_PRODUCT_IDS: m_sAffiliateProductIds = a_oaFlags[i].sValue; break;
                        case QUERY_FLAGS.AFF_UPSELL_PRODUCT_ID: m_sUpsellProductId = a_oaFlags[i].sValue; break;
                        case QUERY_FLAGS.AFF_ADS: m_bAffiliateAds = true; break;

                        // The flag value is written into the existing m_oUserSponsoredAd object.
                        // After an earlier Query, that object is the one parsed from the server,
                        // so parts not given here keep the server's values.
                        case QUERY_FLAGS.USER_SPONSORED_AD_ENABLED:
                            m_bUpdateUserSponsoredAd = true;
                            m_oUserSponsoredAd.bEnabled = csConvert.ToBoolean(a_oaFlags[i].sValue);
                            break;
                        case QUERY_FLAGS.USER_SPONSORED_AD_TEXT:
                            m_bUpdateUserSponsoredAd = true;
                            m_oUserSponsoredAd.sText = a_oaFlags[i].sValue;
                            break;
                        case QUERY_FLAGS.USER_SPONSORED_AD_LINK:
                            m_bUpdateUserSponsoredAd = true;
                            m_oUserSponsoredAd.sLink = a_oaFlags[i].sValue;
                            break;

                        // These two ids become the verid and epkverid parameters. They stay 0 when
                        // the flag is absent.
                        case QUERY_FLAGS.TOOLBAR_VERSION_ID:
                            m_iToolbarVersionId = csConvert.ToInt32(a_oaFlags[i].sValue);
                            break;
                        case QUERY_FLAGS.FENDELIN_VERSION_ID:
                            m_iVersionEpkId = csConvert.ToInt32(a_oaFlags[i].sValue);
                            break;
                    }
                }
            }
            catch (Exception ex) { CExceptionsDrain.OnException(ex); }
        }
        #endregion

        #region Signup
        /// <summary>
        /// Signup stores its inputs but does not reset the affiliate or version fields, which the
        /// signup request does not use anyway.
        /// </summary>
        public void Signup(
            string a_sFirstName, 
            string a_sLastName,
            string a_sUsername, 
            string a_sPassword, 
            string a_sToolbarId)
        {
            m_eCommand = eCOMMAND.Signup;
            m_sFirstName = a_sFirstName;
            m_sLastName = a_sLastName;
            m_sUsername = a_sUsername;
            m_sPassword = a_sPassword;
            m_sToolbarId = a_sToolbarId;
        }
        #endregion

        #region SendPassword
        /// <summary>
        /// The send_password request carries only the username.
        /// </summary>
        public void SendPassword(string a_sUsername)
        {
            m_eCommand = eCOMMAND.SendPassword;
            m_sUsername = a_sUsername;
        }
        #endregion

        /// <summary>
        /// Meant to be read after the callback fires. Before any command runs, they return the
        /// initial defaults.
        /// </summary>
        public string sResultMessage { get { return m_sResultMessage; } }
        public bool bResult { get { return m_bResult; } }
        public eCOMMAND eCommand { get { return m_eCommand; } }
                
        public CToolbarVersion oAutoupdateVersion { get { return m_oAutoupdateVersion; } }
        public CToolbarVersion oPublishedVersion { get { return m_oPublishedVersion; } }
        public CToolbarVersion oAutoupdateVersionEpk { get { return m_oAutoupdateVersionEpk; } }
        public CToolbarVersion oPublishedVersionEpk { get { return m_oPublishedVersionEpk; } }

        public CAds oAds { get { return m_oAds; } }

        public CUserSponsoredAd oUserSponsoredAd { get { return m_oUserSponsoredAd; } }

        public int iUserId { get { return m_iUserId; } }

        public string sUsername { get { return m_sUsername; } }
        public string sPassword { get { return m_sPassword; } }
        public string sToolbarId { get { return m_sToolbarId; } }

        public string sClickbankId { get { return m_sClickbankId; } }
        public string sAffiliateProductIds { get { return m_sAffiliateProductIds; } }
        public string sUpseelProductId { get { return m_sUpsellProductId; } }
        public int iAffiliateRawClicks { get { return m_iAffiliateRawClicks; } }
        public int iAffiliateUniqueClicks { get { return m_iAffiliateUniqueClicks; } }
        public int iAffiliateConversion { get { return m_iAffiliateConversion; } }
        
        //Debug:
        public string sResponseXml { get { return m_sResponseXml; } }
        public string sRequestUrl { get { return m_sRequestUrl; } }

        /// <summary>
        /// Exposes the delegate passed to the constructor.
        /// </summary>
        public callbackToolbarQuery fnCallback { get { return m_fnCallback; } }
        #endregion

        #region CThreadedPlugin
        /// <summary>
        /// The finally block runs the callback in every case: after a normal return, after an
        /// exception has been drained, and for NoCommand.
        /// </summary>
        protected override void Start()
        {
            try
            {
                switch (m_eCommand)
                {
                    case eCOMMAND.Query: Query(); break;
                    case eCOMMAND.Signup: Signup(); break;
                    case eCOMMAND.SendPassword: SendPassword(); break;
                }
            }
            catch (Exception ex) { CExceptionsDrain.OnException(ex); }
            finally { if (m_fnCallback != null) m_fnCallback(this); }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Sets the success flag and message together so that the two never disagree about the same
        /// run.
        /// </summary>
        private void SetResult(bool a_bResult, string a_sMessage)
        {
            m_bResult = a_bResult;
            m_sResultMessage = a_sMessage;
        }

        /// <summary>
        /// The result starts as success, so only a missing UserId element or a user id of 0 marks
        /// failure. A null reply or an exception leaves bResult true and sets m_iUserId to -1, so
        /// callers tell those cases apart through iUserId.
        /// </summary>
        private void Query()
        {
            try
            {
                SetResult(true, "");
                                
                // Username, password and the sponsored ad texts are URL-encoded. The other values
                // are appended as they are.
                m_sRequestUrl = sToolbarQueriesUrl;
                m_sRequestUrl = m_sRequestUrl.Replace("~~COMMAND~~", "query");
                m_sRequestUrl += "&username=" + HttpUtility.UrlEncode(m_sUsername);
                m_sRequestUrl += "&password=" + HttpUtility.UrlEncode(m_sPassword);
                m_sRequestUrl += "&verid=" + m_iToolbarVersionId.ToString();
                m_sRequestUrl += "&epkverid=" + m_iVersionEpkId.ToString();
                m_sRequestUrl += "&os=" + Environment.OSVersion.ToString();
                // A WebBrowser control is created only to read its Version for the ie parameter.
                System.Windows.Forms.WebBrowser oWebBrowser = new WebBrowser();
                m_sRequestUrl += "&ie=" + oWebBrowser.Version.ToString();
                if (m_sClickbankId != null) m_sRequestUrl += "&clickbankid=" + m_sClickbankId;
                if (m_bStatistics) m_sRequestUrl += "&statistics=1";
                if (m_sAffiliateProductIds != null) m_sRequestUrl += "&adproductid=" + m_sAffiliateProductIds;
                if (m_sUpsellProductId != null) m_sRequestUrl += "&UpsellProductId=" + m_sUpsellProductId;
                if (m_bAffiliateAds == true) m_sRequestUrl += "&affads=1";
                if (m_bUpdateUserSponsoredAd == true)
                {
                    // Boolean ToString yields "True" or "False", and that text is what the server
                    // receives.
                    m_sRequestUrl += "&UserSponAdEnabled=" + m_oUserSponsoredAd.bEnabled.ToString();
                    m_sRequestUrl += "&UserSponAdTitle=" + HttpUtility.UrlEncode(m_oUserSponsoredAd.sText);
                    m_sRequestUrl += "&UserSponAdLink=" + HttpUtility.UrlEncode(m_oUserSponsoredAd.sLink);
                }

                // On a null reply the method returns before parsing, so every output except
                // m_iUserId keeps its previous value.
                m_sResponseXml = csHttp.GetDocumentFromUrl(m_sRequestUrl);
                
                if (m_sResponseXml == null) { m_iUserId = -1; return; }

                // LoadXml throws on malformed text. The catch below then records -1 as the user
                // id.
                XmlDocument oResultDoc = new XmlDocument();
                oResultDoc.LoadXml(m_sResponseXml);

                XmlNodeList oResultNodes = null;

                //UserId:
                oResultNodes = oResultDoc.GetElementsByTagName("UserId");
                // A missing UserId element fails the run and leaves m_iUserId as it was.
                if (oResultNodes.Count == 0) { SetResult(false, sIlligalServerResponse); return; }
                m_iUserId = csConvert.ToInt32(oResultNodes[0].InnerXml);
                // A user id of 0 marks rejected credentials, but parsing still continues, so the
                // version, ad and affiliate fields are updated anyway.
                if (m_iUserId == 0) SetResult(false, "Wrong username and/or password.");

                // Each optional element overwrites its field only when present. For example, a
                // ClickbankId sent in the request is replaced by the server's value only if the
                // reply contains that element.
                oResultNodes = oResultDoc.GetElementsByTagName("ToolbarId");
                if (oResultNodes.Count > 0) m_sToolbarId = oResultNodes[0].InnerXml;
                oResultNodes = oResultDoc.GetElementsByTagName("ClickbankId");
                if (oResultNodes.Count > 0) m_sClickbankId = oResultNodes[0].InnerXml;
                oResultNodes = oResultDoc.GetElementsByTagName("AffiliateRawClicks");
                if (oResultNodes.Count > 0) m_iAffiliateRawClicks = csConvert.ToInt32(oResultNodes[0].InnerXml);
                oResultNodes = oResultDoc.GetElementsByTagName("AffiliateUniqueClicks");
                if (oResultNodes.Count > 0) m_iAffiliateUniqueClicks = csConvert.ToInt32(oResultNodes[0].InnerXml);
                oResultNodes = oResultDoc.GetElementsByTagName("AffiliateConversion");
                if (oResultNodes.Count > 0) m_iAffiliateConversion = csConvert.ToInt32(oResultNodes[0].InnerXml);
                oResultNodes = oResultDoc.GetElementsByTagName("AffiliateProductIds");
                if (oResultNodes.Count > 0) m_sAffiliateProductIds = oResultNodes[0].InnerXml;
                oResultNodes = oResultDoc.GetElementsByTagName("UpsellProductId");
                if (oResultNodes.Count > 0) m_sUpsellProductId = oResultNodes[0].InnerXml;

                // These locals default to 0 and empty strings. Because the version objects are
                // always rebuilt, a missing element yields a version with id 0 or an empty code
                // instead of keeping the old one.
                int iAutoupdateVersionId = 0;
                string sAutoupdateVersionCode = "";
                int iPublishedVersionId = 0;
                string sPublishedVersionCode = "";
                string sDownloadUrl = "";

                oResultNodes = oResultDoc.GetElementsByTagName("LatestAutoupdateVersionId");
                if (oResultNodes.Count > 0) iAutoupdateVersionId = csConvert.ToInt32(oResultNodes[0].InnerXml);
                oResultNodes = oResultDoc.GetElementsByTagName("LatestAutoupdateVersionCode");
                if (oResultNodes.Count > 0) sAutoupdateVersionCode = oResultNodes[0].InnerXml;
                oResultNodes = oResultDoc.GetElementsByTagName("LatestPublishedVersionId");
                if (oResultNodes.Count > 0) iPublishedVersionId = csConvert.ToInt32(oResultNodes[0].InnerXml);
                oResultNodes = oResultDoc.GetElementsByTagName("LatestPublishedVersionCode");
                if (oResultNodes.Count > 0) sPublishedVersionCode = oResultNodes[0].InnerXml;
                oResultNodes = oResultDoc.GetElementsByTagName("DownloadUrl");
                if (oResultNodes.Count > 0) sDownloadUrl = oResultNodes[0].InnerXml;

                // Both versions share the single DownloadUrl value.
                m_oAutoupdateVersion = new CToolbarVersion(iAutoupdateVersionId, sAutoupdateVersionCode, sDownloadUrl);
                m_oPublishedVersion = new CToolbarVersion(iPublishedVersionId, sPublishedVersionCode, sDownloadUrl);

                int iAutoupdateVersionEpkId = 0;
                string sAutoupdateVersionEpkCode = "";
                int iPublishedVersionEpkId = 0;
                string sPublishedVersionEpkCode = "";
                string sEpkDownloadUrl = "";
                
                // The Epk versions are read the same way, with their own shared download URL.
                oResultNodes = oResultDoc.GetElementsByTagName("LatestAutoupdateVersionEpkId");
                if (oResultNodes.Count > 0) iAutoupdateVersionEpkId = csConvert.ToInt32(oResultNodes[0].InnerXml);
                oResultNodes = oResultDoc.GetElementsByTagName("LatestAutoupdateVersionEpkCode");
                if (oResultNodes.Count > 0) sAutoupdateVersionEpkCode = oResultNodes[0].InnerXml;
                oResultNodes = oResultDoc.GetElementsByTagName("LatestPublishedVersionEpkId");
                if (oResultNodes.Count > 0) iPublishedVersionEpkId = csConvert.ToInt32(oResultNodes[0].InnerXml);
                oResultNodes = oResultDoc.GetElementsByTagName("LatestPublishedVersionEpkCode");
                if (oResultNodes.Count > 0) sPublishedVersionEpkCode = oResultNodes[0].InnerXml;
                oResultNodes = oResultDoc.GetElementsByTagName("EpkDownloadUrl");
                if (oResultNodes.Count > 0) sEpkDownloadUrl = oResultNodes[0].InnerXml;

                m_oAutoupdateVersionEpk = new CToolbarVersion(iAutoupdateVersionEpkId, sAutoupdateVersionEpkCode, sEpkDownloadUrl);
                m_oPublishedVersionEpk = new CToolbarVersion(iPublishedVersionEpkId, sPublishedVersionEpkCode, sEpkDownloadUrl);

                // The ads and the user sponsored ad are rebuilt from the whole reply. This
                // replaces any values the flags placed into m_oUserSponsoredAd.
                m_oAds = new CAds(oResultDoc);

                m_oUserSponsoredAd = new CUserSponsoredAd(oResultDoc);
            }
            catch (Exception ex) { CExceptionsDrain.OnException(ex); m_iUserId = -1; }
        }

        /// <summary>
        /// Unlike Query, Signup does not reset the result first. Every failure path calls
        /// SetResult, and a fully parsed reply sets the message and the flag separately below.
        /// </summary>
        private void Signup()
        {
            try
            {
                m_sRequestUrl = sToolbarQueriesUrl;
                m_sRequestUrl = m_sRequestUrl.Replace("~~COMMAND~~", "signup");
                m_sRequestUrl += "&username=" + HttpUtility.UrlEncode(m_sUsername);
                m_sRequestUrl += "&password=" + HttpUtility.UrlEncode(m_sPassword);
                // The toolbar id is appended without URL encoding.
                m_sRequestUrl += "&toolbarid=" + m_sToolbarId;
                m_sRequestUrl += "&fname=" + HttpUtility.UrlEncode(m_sFirstName);
                m_sRequestUrl += "&lname=" + HttpUtility.UrlEncode(m_sLastName);

                m_sResponseXml = csHttp.GetDocumentFromUrl(m_sRequestUrl);

                if (m_sResponseXml == null)
                {
                    SetResult(false, sIlligalServerResponse); return;
                }

                XmlDocument oResultDoc = new XmlDocument();
                oResultDoc.LoadXml(m_sResponseXml);

                XmlNodeList oResultNodes = null;
                
                oResultNodes = oResultDoc.GetElementsByTagName("Status");
                if (oResultNodes.Count == 0)
                {
                    SetResult(false, sIlligalServerResponse); return;
                }                
                string sStatus = oResultNodes[0].InnerXml;
                // An empty Status element ends the run before UserId and Comments are read.
                if (sStatus == "")
                {
                    SetResult(false, "Unknown error. please re-enter username & password"); return;
                }

                oResultNodes = oResultDoc.GetElementsByTagName("UserId");
                if (oResultNodes.Count == 0)
                {
                    SetResult(false, sIlligalServerResponse); return;
                }
                // m_iUserId is assigned before the Comments check. A reply without Comments still
                // updates it while the run reports failure.
                m_iUserId = csConvert.ToInt32(oResultNodes[0].InnerXml);

                oResultNodes = oResultDoc.GetElementsByTagName("Comments");
                if (oResultNodes.Count == 0)
                {
                    SetResult(false, sIlligalServerResponse); return;
                }
                // The server's Comments text becomes the message, whatever the status.
                m_sResultMessage = oResultNodes[0].InnerXml;

                // The comparison is exact and case-sensitive. A status such as "Failed" gives
                // false while keeping the server's comment as the message.
                if (sStatus == "Success") m_bResult = true; else m_bResult = false;
            }
            catch (Exception ex) { CExceptionsDrain.OnException(ex); m_bResult = false; }
        }

        /// <summary>
        /// This method has no try block. An exception from the fetch or from LoadXml reaches the
        /// catch in Start, the callback still fires, and bResult and sResultMessage keep their
        /// earlier values.
        /// </summary>
        private void SendPassword()
        {
            m_sRequestUrl = sToolbarQueriesUrl;
            m_sRequestUrl = m_sRequestUrl.Replace("~~COMMAND~~", "send_password");
            m_sRequestUrl += "&username=" + HttpUtility.UrlEncode(m_sUsername);

            m_sResponseXml = csHttp.GetDocumentFromUrl(m_sRequestUrl);

            if (m_sResponseXml == null)
            {
                SetResult(false, sIlligalServerResponse); return;
            }

            XmlDocument oResultDoc = new XmlDocument();
            oResultDoc.LoadXml(m_sResponseXml);

            XmlNodeList oResultNodes = null;

            // Status is required here, but Comments is optional.
            oResultNodes = oResultDoc.GetElementsByTagName("Status");
            if (oResultNodes.Count == 0)
            {
                SetResult(false, sIlligalServerResponse); return;
            }
            string sStatus = oResultNodes[0].InnerXml;

            oResultNodes = oResultDoc.GetElementsByTagName("Comments");
            // Success only when Status is exactly "Success". Without a Comments element the
            // message is empty.
            SetResult(sStatus == "Success", oResultNodes.Count > 0 ? oResultNodes[0].InnerXml : "");
        }
        #endregion

    }
}
