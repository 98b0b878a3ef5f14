using System;
using System.Collections.Generic;

namespace TalneBex
{
    /// <summary>
    /// News items sorted by time, oldest first, with the time as the unique key.
    /// </summary>
    public class CNewsList
    {
        public void Add(CNewsItem a_oNewsItem)
        {
            // Adding a second item with the same time throws, so callers check IndexOfKey first.
            m_oNewsList.Add(a_oNewsItem.dtTime, a_oNewsItem);
        }

        public int Count
        {
            get
            {
                return m_oNewsList.Count;
            }
        }

        public IList<DateTime> Keys
        {
            get
            {
                return m_oNewsList.Keys;
            }
        }

        public int IndexOfKey(DateTime a_dtKey)
        {
            return m_oNewsList.IndexOfKey(a_dtKey);
        }

        public IEnumerator<KeyValuePair<DateTime, CNewsItem>> GetEnumerator()
        {
            return m_oNewsList.GetEnumerator();
        }

        private SortedList<DateTime, CNewsItem> m_oNewsList = new SortedList<DateTime, CNewsItem>();
    }
}
