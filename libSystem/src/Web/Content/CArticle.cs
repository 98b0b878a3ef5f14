/*
 * Holds one article's URL, author, title, summary, date and body; only the body can be changed
 * after construction.
 */
using System;
using Microsoft.Win32;
using System.Management;

namespace libSystem.Web.Content
{
    public class CArticle
    {
        private string m_sUrl = string.Empty;
        private string m_sAuthor = string.Empty;
        private string m_sTitle = string.Empty;
        private string m_sSummary = string.Empty;
        private string m_sBody = string.Empty;
        /// <summary>
        /// Tick 0, the DateTime minimum, marks an article that was built without a date.
        /// </summary>
        private DateTime m_dtDate = new DateTime(0);

        /// <summary>
        /// Title-and-body form: the URL, author and summary stay empty and the date stays at tick
        /// 0.
        /// </summary>
        public CArticle(string a_sTitle, string a_sBody)
        {
            m_sTitle = a_sTitle;
            m_sBody = a_sBody;
        }

        /// <summary>
        /// Listing form without a body; the body starts empty and can be filled in later through
        /// the sBody setter.
        /// </summary>
        public CArticle(string a_sUrl, string a_sAuthor, string a_sTitle, string a_sSummary, DateTime a_dtDate)
        {
            m_sUrl = a_sUrl;
            m_sAuthor = a_sAuthor;
            m_sTitle = a_sTitle;
            m_sSummary = a_sSummary;
            m_dtDate = a_dtDate;
        }

        public string sUrl
        {
            get
            {
                return m_sUrl;
            }
        }

        public string sAuthor
        {
            get
            {
                return m_sAuthor;
            }
        }

        public string sTitle
        {
            get
            {
                return m_sTitle;
            }
        }

        public string sSummary
        {
            get
            {
                return m_sSummary;
            }
        }

        public DateTime dtDate
        {
            get
            {
                return m_dtDate;
            }
        }

        public string sBody
        {
            get
            {
                return m_sBody;
            }

            // This is the only setter, so it is how text gets attached to an article created from
            // listing data.
            set
            {
                m_sBody = value;
            }
        }
    }
}
