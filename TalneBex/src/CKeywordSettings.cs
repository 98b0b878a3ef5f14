/*
 * Exposes the keyword settings as static properties, each forwarding get and set to the Value of a
 * private settings object built from a key name and a default value. No value is held in this
 * class itself, so every read and write goes through the backing object. The engine-name constants
 * supply the starting value of the current-engine setting.
 */
namespace TalneBex
{
    /// <summary>
    /// String constants for keyword engine names; WORDTRACKER_FREE is the default that the
    /// current-engine setting is created with.
    /// </summary>
    public class CKeywordEngineNames
    {
        public const string WORDTRACKER_FREE = "WordTracker Free";
        public const string WORDTRACKER_FULL = "WordTracker Full";
        public const string EVERPOFITS = "CalvoLio";
    }

    /// <summary>
    ///   Two implementations are possible:
    ///   Persist the data in the CAccountSettings on-change.
    ///   Persist the data in the CAccountSettings on-change of main properties only.
    ///   
    ///   We're doing the 2nd implementation.
    /// </summary>
    public static class CKeywordSettings
    {
        public static bool bDisplayOnToolbar
        {
            get { return m_bDisplayOnToolbar.Value; }
            set { m_bDisplayOnToolbar.Value = value; }
        }

        public static string sCurrentKeywordEngine
        {
            get { return m_sCurrentKeywordEngine.Value; }
            set { m_sCurrentKeywordEngine.Value = value; }
        }

        public static string sWordtrackerUsername
        {
            get { return m_sWordtrackerUsername.Value; }
            set { m_sWordtrackerUsername.Value = value; }
        }
        public static string sWordtrackerPassword
        {
            get { return m_sWordtrackerPassword.Value; }
            set { m_sWordtrackerPassword.Value = value; }
        }


        /// <summary>
        /// Each settings object takes the key that names its stored value, then the default used
        /// when no value is stored; these static fields are set up before the properties above are
        /// first used.
        /// </summary>
        private static CBooleanSettings m_bDisplayOnToolbar = new CBooleanSettings("DisplayKeywordsOnToolbar", true); // true=bypasses the default reg val

        private static CStringSettings m_sCurrentKeywordEngine = new CStringSettings("CurrentKeywordEngine", CKeywordEngineNames.WORDTRACKER_FREE);
        private static CStringSettings m_sWordtrackerUsername = new CStringSettings("WordtrackerUsername", "");
        /// <summary>
        /// The password uses CPasswordSettings rather than CStringSettings, while the property
        /// still exposes it as a plain string.
        /// </summary>
        private static CPasswordSettings m_sWordtrackerPassword = new CPasswordSettings("WordtrackerPassword", "");
    }
}
