/*
 * Holds an ordered list of csRssItem objects that can only be appended to, counted and read by
 * index.
 */
using System;
using System.Collections;

namespace libSystem
{
	/// <summary>
	/// Summary description for csRssItems.
	/// </summary>
	public class csRssItems
	{
		private ArrayList  m_items = new ArrayList();

		public csRssItems()
		{
			
		}

		public void Add(csRssItem rss_item) 
		{
			m_items.Add(rss_item);
		}

		public int Count 
		{
			get 
			{
				return m_items.Count;
			}
		}

		/// <summary>
		/// A bad index or a stored object of another type is reported to CExceptionsDrain and
		/// yields null instead of an exception.
		/// </summary>
		public csRssItem this[int index]
		{
			get 
			{
				try
				{
					return (csRssItem)m_items[index];
				}
				catch (Exception ex) 
				{
					CExceptionsDrain.OnException(ex);
                    return null;
				}
			}
		}

	}
}
