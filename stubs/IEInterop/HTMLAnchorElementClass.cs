// Stand-in for the browser's anchor element (<a>).
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLAnchorElementClass : HTMLElementClass, IHTMLAnchorElement
	{
		public HTMLAnchorElementClass(HtmlNode a_oNode, HTMLDocumentClass a_oDocument) : base(a_oNode, a_oDocument)
		{
		}

		public string href
		{
			get { return sAbsolute((string)getAttribute("href", 0)); }
		}
	}
}
