/*
 * Exposes the web statistics options as static properties that forward to private settings
 * objects, each keyed by a string name. These are the toolbar flag, an update-mode string,
 * username and password strings, and a list of integer ids. Reads and writes go straight to each
 * object's Value, with no validation or coupling between the properties.
 */
using libSystem;

namespace TalneBex
{
    public static class CWebStatsSettings
    {
        public static bool bDisplayOnToolbar
        {
            get { return m_bDisplayOnToolbar.Value; }
            set { m_bDisplayOnToolbar.Value = value; }
        }

        /// <summary>
        /// Free-form text, started as "Always"; no set of allowed values is enforced in this class.
        /// </summary>
        public static string sUpdateOption
        {
            get { return m_sUpdateOption.Value; }
            set { m_sUpdateOption.Value = value; }
        }

        public static string sHopurlUsername
        {
            get { return m_sHopurlUsername.Value; }
            set { m_sHopurlUsername.Value = value; }
        }



        /// <summary>
        /// Unlike the username, which is held by a plain CStringSettings, this value is held by a
        /// CPasswordSettings.
        /// </summary>
        public static string sHopurlPassword
        {
            get { return m_sHopurlPassword.Value; }
            set { m_sHopurlPassword.Value = value; }
        }

        /// <summary>
        /// The getter hands back whatever array Value returns, and the setter stores the array it
        /// is given.
        /// </summary>
        public static int[] iaUrlIds
        {
            get { return m_iaUrlIds.Value; }
            set { m_iaUrlIds.Value = value; }
        }

        private static CBooleanSettings m_bDisplayOnToolbar = new CBooleanSettings("DisplayWebStatsOnToolbar", true);
        private static CStringSettings m_sUpdateOption = new CStringSettings("WebStatsUpdateOption", "Always");
        private static CStringSettings m_sHopurlUsername = new CStringSettings("WebStatsHopurlUsername", "");
        private static CPasswordSettings m_sHopurlPassword = new CPasswordSettings("WebStatsHopurlPassword", "");
        /// <summary>
        /// This is the only setting here built without a starting-value argument.
        /// </summary>
        private static CIntArraySettings m_iaUrlIds = new CIntArraySettings("WebStatsUrlIds");
    }
}
