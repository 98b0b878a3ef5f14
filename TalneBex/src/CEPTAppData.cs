/*
 * Wraps two shared key-value stores, one built with an encryption key and one without, behind
 * static get and set methods. Constructing an instance creates both stores, so the static methods
 * need a constructor call first, and each later construction replaces the shared stores.
 */
using libSystem;

namespace TalneBex
{
    public class CEPTAppData
    {
        #region Members
        private const string m_sAppName = "TalneBex";

        private const int m_iHttpRequestTimeout = 10000;

        //Shared members
        private static CAppDataCrypto m_oAppDataCrypto = null;
        private static CAppData m_oAppData = null;
        #endregion

        #region CEPTAppData
        public CEPTAppData()
        {
            string sEncryptionKey = string.Empty;
            // The key is passed only when this constructor is called from code in this same
            // assembly; any other caller gets a store built with an empty string.
            if (System.Reflection.Assembly.GetCallingAssembly() == System.Reflection.Assembly.GetExecutingAssembly())
                sEncryptionKey = "{ENCRYPTION-KEY-PLACEHOLDER}";
            else
                sEncryptionKey = string.Empty;
            m_oAppDataCrypto = new CAppDataCrypto(m_sAppName, sEncryptionKey);
            m_oAppData = new CAppData(m_sAppName);
        }
        #endregion

        #region Properties
        public static int HttpRequestTimeout { get { return m_iHttpRequestTimeout; } }
        #endregion

        #region Member Functions
        /// <summary>
        /// Uses the keyed store; SetValue and GetValue use the separate plain store.
        /// </summary>
        public static void SetEncryptedValue(string a_sKey, string a_sValue)
        {
            m_oAppDataCrypto.SetValue(a_sKey, a_sValue);
        }

        public static string GetEncryptedValue(string a_sKey)
        {
            return m_oAppDataCrypto.GetValue(a_sKey);
        }

        public static void SetValue(string a_sKey, string a_sValue)
        {
            m_oAppData.SetValue(a_sKey, a_sValue);
        }

        public static string GetValue(string a_sKey)
        {
            return m_oAppData.GetValue(a_sKey);
        }
        #endregion
    }
}
