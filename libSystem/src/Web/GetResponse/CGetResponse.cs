namespace libSystem.Web.GetResponse
{
    /////////////////////////////////////////
    public static class CGetResponse
    {
        //////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// sends an HTTP request - subscribes an e-mail address to a GetResponse campaign
        /// </summary>
        /// <param name="a_sCampaign">unique campaign ID</param>
        /// <param name="a_sName">contact name</param>
        /// <param name="a_sEmail">contact e-mail</param>
        /// <param name="a_sIP">contact IP - can be empty</param>
        /// <returns>true is everything is OK, false otherwise</returns>
        //////////////////////////////////////////////////////////////////////////////
        public static bool bSubscribe(string a_sCampaign, string a_sName, string a_sEmail, string a_sIP)
        {
            //use unspecified button reference
            return bSubscribe(a_sCampaign, a_sName, a_sEmail, 0, a_sIP);
        }

        //////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// sends an HTTP request - subscribes an e-mail address to a GetResponse campaign
        /// </summary>
        /// <param name="a_sCampaign">unique campaign ID</param>
        /// <param name="a_sName">contact name</param>
        /// <param name="a_sEmail">contact e-mail</param>
        /// <param name="a_iReference">"ref" param's value</param>
        /// <param name="a_sIP">contact IP - can be empty</param>
        /// <returns>true is everything is OK, false otherwise</returns>
        //////////////////////////////////////////////////////////////////////////////
        public static bool bSubscribe(string a_sCampaign, string a_sName, string a_sEmail, int a_iReference, string a_sIP)
        {
            string sOutput = csHttp.GetDocumentFromUrl("http://www.getresponse.com/ModOptIn/PublicSubscription?api_id=" + sEncode(m_sKey) + "&email="+ sEncode(a_sEmail) + "&campaign=" + sEncode(a_sCampaign) + "&ref=" + a_iReference.ToString() + "&name=" + sEncode(a_sName) + "&ip=" + sEncode(a_sIP));
            return sOutput != null;
        }

        // API key
        static private string m_sKey = "YOUR_GETRESPONSE_API_KEY";

        // escapes a query parameter value, null gives empty
        static private string sEncode(string a_sValue)
        {
            return a_sValue == null ? "" : System.Uri.EscapeDataString(a_sValue);
        }
    } //CGetResponse
} //namespace
