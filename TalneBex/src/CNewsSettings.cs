/*
 * Exposes four news-related values as static properties, and each property reads and writes the
 * Value of a private settings object. Each of these objects is built from a key string and a
 * starting value. Callers anywhere in the process share them through this static class. No range
 * checks are made here, so any int or DateTime passes straight through.
 */
using System;
using libSystem;

namespace TalneBex
{
    public static class CNewsSettings
    {
        public static bool bDisplayOnToolbar
        {
            get { return m_bDisplayOnToolbar.Value; }
            set { m_bDisplayOnToolbar.Value = value; }
        }

        public static DateTime dtLastItemWatchedDate
        {
            get { return m_dtLastItemWatchedDate.Value; }
            set { m_dtLastItemWatchedDate.Value = value; }
        }

        public static int iMinutesBetweenUpdates
        {
            get { return m_iMinutesBetweenUpdates.Value; }
            set { m_iMinutesBetweenUpdates.Value = value; }
        }

        public static DateTime dtLastUpdate
        {
            get { return m_dtLastUpdate.Value; }
            set { m_dtLastUpdate.Value = value; }
        }

        private static CBooleanSettings m_bDisplayOnToolbar = new CBooleanSettings("NewsDataDisplayOnToolbar", true);
        private static CDateTimeSettings m_dtLastItemWatchedDate = new CDateTimeSettings("NewsDataLastWatched", new DateTime(2000, 1, 1));
        /// <summary>
        /// The minutes interval is not checked here, so zero or negative values reach the settings
        /// object unchanged.
        /// </summary>
        private static CIntSettings m_iMinutesBetweenUpdates = new CIntSettings("NewsDataMinutesBetweenUpdates", 10);
        private static CDateTimeSettings m_dtLastUpdate = new CDateTimeSettings("NewsDataLastUpdate", new DateTime(2000, 1, 1));
    }
}
