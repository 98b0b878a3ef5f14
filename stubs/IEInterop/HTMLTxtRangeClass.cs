// Stand-in for the browser's text range over the selected text.
using System.Net;

namespace mshtml
{
	public class HTMLTxtRangeClass : IHTMLTxtRange
	{
		private string m_sText;

		public HTMLTxtRangeClass(string sText)
		{
			m_sText = sText;
		}

		public string text
		{
			get { return m_sText; }
		}

		public string htmlText
		{
			get { return WebUtility.HtmlEncode(m_sText); }
		}
	}
}
