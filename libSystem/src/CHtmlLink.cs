/*
 * Builds an HTML anchor tag from a title, an optional href, optional raw attribute text and an
 * optional onclick handler. The constructors and SetActionLink fill the fields, and sHtmlLink
 * assembles the tag from them. Every value is inserted exactly as given.
 */
using System;
using System.Text;

namespace libSystem 
{
	//****************************************************************************************************
	public class CHtmlLink
	{
		private string	m_sTitle		= string.Empty;
		private string	m_sHRef			= string.Empty;
		private string	m_sOnClick		= string.Empty;
		private string	m_sParams		= string.Empty;

		public CHtmlLink(){}
		public CHtmlLink(string a_sTitle){ m_sTitle = a_sTitle; }
		public CHtmlLink(string a_sTitle, string a_sHref){ m_sTitle = a_sTitle; m_sHRef = a_sHref;}
		public CHtmlLink(string a_sTitle, string a_sHref, string a_sParams){ m_sTitle = a_sTitle; m_sHRef = a_sHref; m_sParams = a_sParams;}

		/// <summary>
		/// Sets both the href and the onclick. Because the onclick ends in "return false", the
		/// click handler runs and the browser skips the javascript: href; the href remains as a
		/// fallback.
		/// </summary>
		public void SetActionLink(string a_sOnClickAction)
		{
			m_sHRef   = @"javascript:" + a_sOnClickAction;
			m_sOnClick= a_sOnClickAction + @"; return false;";
		}

		/// <summary>
		/// The title is the only required value. For example, title "Go" with href "a.htm" and
		/// nothing else gives &lt;a  href="a.htm"&gt;Go&lt;/a&gt;.
		/// </summary>
		public string sHtmlLink()
		{
			if(m_sTitle == string.Empty)
			{
				throw new Exception("link should have a title");
			}
			
			StringBuilder sb = new StringBuilder();
			sb.Append("<a ");
			
            // The raw parameter text comes right after "<a " and before href and onclick, so it
            // can carry any other attributes.
            if(m_sParams != null && m_sParams != String.Empty)
			{
				sb.Append(m_sParams + " ");
			}
			if(m_sHRef != string.Empty)
			{
				sb.Append(" href=\"" + m_sHRef + "\"");
			}
			if(m_sOnClick != string.Empty)
			{
				sb.Append(" onclick=\"" + m_sOnClick + "\" ");
			}
			sb.Append(">" + m_sTitle);
			sb.Append("</a>");
			return sb.ToString();
		}
	}
}
