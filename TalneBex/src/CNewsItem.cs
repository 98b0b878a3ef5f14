using System;
using libSystem;

namespace TalneBex
{
    /// <summary>
    /// A single headline. Building one throws on a null title or a link that CUri rejects.
    /// </summary>
    public class CNewsItem
    {
        private string m_sTitle = string.Empty;
        private CUri m_oLink = null;
        private DateTime m_dtTime = new DateTime(0);

        public CNewsItem(string a_sTitle, string a_sLink, DateTime a_dtTime)
        {
            // The title is trimmed here so that spacing left over from the page does not reach the
            // display.
            m_sTitle = a_sTitle.Trim();
            m_oLink = new CUri(a_sLink);
            m_dtTime = a_dtTime;
        }

        public string sTitle
        {
            get
            {
                return m_sTitle;
            }
        }

        public CUri oLink
        {
            get
            {
                return m_oLink;
            }
        }

        public DateTime dtTime
        {
            get
            {
                return m_dtTime;
            }
        }
    }
}
