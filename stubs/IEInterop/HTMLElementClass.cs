// Stand-in for the browser's HTML element: an HtmlAgilityPack node.
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLElementClass : IHTMLElement
	{
		private HtmlNode m_oNode;

		public HTMLElementClass(HtmlNode a_oNode)
		{
			m_oNode = a_oNode;
		}

		public object getAttribute(string strAttributeName, int lFlags)
		{
			// As the browser does for the attributes that stand for properties, an absent one reads empty.
			return m_oNode.GetAttributeValue(strAttributeName, string.Empty);
		}

		public string tagName
		{
			// The browser reports tag names in upper case.
			get { return m_oNode.Name.ToUpperInvariant(); }
		}

		public string className
		{
			get { return m_oNode.GetAttributeValue("class", string.Empty); }
		}

		public string innerHTML
		{
			get { return m_oNode.InnerHtml; }
			set { m_oNode.InnerHtml = value; }
		}
	}
}
