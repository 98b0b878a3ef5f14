// Stand-in for the browser's div element.
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLDivElementClass : HTMLElementClass, HTMLDivElement
	{
		public HTMLDivElementClass(HtmlNode a_oNode, HTMLDocumentClass a_oDocument) : base(a_oNode, a_oDocument)
		{
		}
	}
}
