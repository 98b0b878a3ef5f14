// Stand-in for the browser's HTML element: an HtmlAgilityPack node of a document.
using System;
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLElementClass : IHTMLElement, IHTMLElement2
	{
		protected HtmlNode m_oNode;
		protected HTMLDocumentClass m_oDocument;

		public HTMLElementClass(HtmlNode a_oNode, HTMLDocumentClass a_oDocument)
		{
			m_oNode = a_oNode;
			m_oDocument = a_oDocument;
		}

		/// <summary>The element object of a node, of the class the browser gives that tag.</summary>
		public static HTMLElementClass Create(HtmlNode a_oNode, HTMLDocumentClass a_oDocument)
		{
			switch (a_oNode.Name)
			{
				case "a":
					return new HTMLAnchorElementClass(a_oNode, a_oDocument);
				case "div":
					return new HTMLDivElementClass(a_oNode, a_oDocument);
				default:
					return new HTMLElementClass(a_oNode, a_oDocument);
			}
		}

		public object getAttribute(string strAttributeName, int lFlags)
		{
			// As the browser does for the attributes that stand for properties, an absent one reads
			// empty; character references in the value read decoded.
			return HtmlEntity.DeEntitize(m_oNode.GetAttributeValue(strAttributeName, string.Empty));
		}

		public string tagName
		{
			// The browser reports tag names in upper case.
			get { return m_oNode.Name.ToUpperInvariant(); }
		}

		public string className
		{
			get { return (string)getAttribute("class", 0); }
		}

		// The browser runs each call on its DOM on its own thread, one at a time; the stand-in's
		// callers come from several threads, so a read or write of the tree holds the document.
		public string innerHTML
		{
			get { lock (m_oDocument) return m_oNode.InnerHtml; }
			set
			{
				lock (m_oDocument)
					m_oNode.InnerHtml = value;
				m_oDocument.OnChanged();
			}
		}

		public string innerText
		{
			get { lock (m_oDocument) return HtmlEntity.DeEntitize(m_oNode.InnerText); }
			set
			{
				lock (m_oDocument)
				{
					m_oNode.RemoveAllChildren();
					m_oNode.AppendChild(m_oNode.OwnerDocument.CreateTextNode(HtmlDocument.HtmlEncode(value)));
				}
				m_oDocument.OnChanged();
			}
		}

		public IHTMLElement parentElement
		{
			get
			{
				HtmlNode oParent = m_oNode.ParentNode;
				return oParent == null || oParent.NodeType != HtmlNodeType.Element ? null : Create(oParent, m_oDocument);
			}
		}

		public IHTMLElementCollection getElementsByTagName(string v)
		{
			return new HTMLElementCollectionClass(m_oNode.Descendants(v.ToLowerInvariant()), m_oDocument);
		}

		/// <summary>An address of the page as the browser reads it: absolute, against the document's URL.</summary>
		protected string sAbsolute(string sHref)
		{
			Uri oBase;
			Uri oUri;
			if (m_oDocument == null || m_oDocument.URL == null || !Uri.TryCreate(m_oDocument.URL, UriKind.Absolute, out oBase))
				return sHref;
			return Uri.TryCreate(oBase, sHref, out oUri) ? oUri.AbsoluteUri : sHref;
		}
	}
}
