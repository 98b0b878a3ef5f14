// Stand-in for the browser's HTML document coclass: parses what is written to it with HtmlAgilityPack.
using System.Collections.Generic;
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLDocumentClass : IHTMLDocument2, IHTMLDocument3
	{
		private HtmlDocument m_oDocument = new HtmlDocument();
		private string m_sHtml = string.Empty;

		public void write(params object[] psarray)
		{
			foreach (object oPart in psarray)
				m_sHtml += oPart;
			m_oDocument.LoadHtml(m_sHtml);
		}

		public IHTMLElement getElementById(string v)
		{
			HtmlNode oNode = m_oDocument.GetElementbyId(v);
			return oNode == null ? null : new HTMLElementClass(oNode);
		}

		public IHTMLElementCollection getElementsByTagName(string v)
		{
			return new HTMLElementCollectionClass(m_oDocument.DocumentNode.Descendants(v.ToLowerInvariant()));
		}

		public IHTMLElementCollection all
		{
			get
			{
				List<HtmlNode> oElements = new List<HtmlNode>();
				foreach (HtmlNode oNode in m_oDocument.DocumentNode.Descendants())
					if (oNode.NodeType == HtmlNodeType.Element)
						oElements.Add(oNode);
				return new HTMLElementCollectionClass(oElements);
			}
		}

		// A document that code creates and writes to is shown in no window: it was not navigated
		// to, so it has no location, and nothing in it can be selected.
		public IHTMLLocation location
		{
			get { return null; }
		}

		public IHTMLSelectionObject selection
		{
			get { return null; }
		}
	}
}
