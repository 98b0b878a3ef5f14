/*
 * Builds a horizontal navigation bar as HTML. Links queued with AddLink become cells of a single
 * table row, in the order they were added, and the separator HTML sits in its own cell between
 * neighbouring links.
 */
using System.Collections;
using System.Text;

namespace libSystem
{
	public class CHtmlNavigator
	{
		/// <summary>
		/// Holds CLink entries in insertion order; sHtmlNavigator reads them back by index.
		/// </summary>
		private ArrayList  m_oaItems        = new ArrayList();
		private string     m_sInBetweenHtml = "->";
		
		private class CLink
		{
			public string m_sDisplayed = string.Empty;
			public string m_sLink      = string.Empty;
		}
		
		public CHtmlNavigator()
		{
		}
		
		public void AddLink(string a_sDisplayedString, string a_sLink)
		{
			CLink oLink = new CLink();
			oLink.m_sDisplayed = a_sDisplayedString;
			oLink.m_sLink      = a_sLink;
			m_oaItems.Add(oLink);
		}
		public void SetInBetweenHtml(string a_sHtml)
		{
			m_sInBetweenHtml = a_sHtml;
		}
		public string sHtmlNavigator()
		{
			StringBuilder sbNav = new StringBuilder();
			
			sbNav.Append("<table border='0'><tr>");
			for(int i=0; i<m_oaItems.Count; i++)
			{
				CLink tempLink = (CLink)m_oaItems[i];
				// The separator goes before every link but the first, so three links give two
				// separator cells, and no links give an empty row.
				if (i>0)
				{
					sbNav.Append("<td valign='center'>&nbsp;" + m_sInBetweenHtml + "&nbsp;</td>");
				}
				// The link URL is placed inside a single-quoted JavaScript string that sets
				// window.location.href when clicked.
				CHtmlActionLink hal = new CHtmlActionLink(tempLink.m_sDisplayed, "window.location.href='" + tempLink.m_sLink + "'; return false; ");
				sbNav.Append("<td valign='center'>" + hal.sHtmlLink() + "</td>");
			}
			sbNav.Append("</tr></table>");
			return sbNav.ToString();
		}
	}
}
