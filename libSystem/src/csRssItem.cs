/*
 * Holds the four text fields of an RSS item. Every setter trims whitespace, so stored values never
 * have leading or trailing spaces, and fields that were never set are empty strings.
 */
using System;

namespace libSystem
{
    public class csRssItem
    {
        string m_title = "";
        string m_link = "";
        string m_pubdate = "";
        string m_description = "";

        public csRssItem()
        { }

        public string Title
        {
            get { return m_title; }
            // Trim throws when given null, so null cannot be assigned.
            set { m_title = value.Trim(); }
        }
        public string Link
        {
            get { return m_link; }
            set { m_link = value.Trim(); }
        }
        public string PubDate
        {
            get { return m_pubdate; }
            set { m_pubdate = value.Trim(); }
        }
        public string Description
        {
            get { return m_description; }
            set { m_description = value.Trim(); }
        }
    }
}
