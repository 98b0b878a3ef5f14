// Stand-in for the browser's element collection.
using System.Collections;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLElementCollectionClass : IHTMLElementCollection
	{
		private List<IHTMLElement> m_oElements = new List<IHTMLElement>();

		public HTMLElementCollectionClass(IEnumerable<HtmlNode> a_oNodes, HTMLDocumentClass a_oDocument)
		{
			// Walked while holding the document, as HTMLElementClass reads and writes it.
			lock (a_oDocument)
				foreach (HtmlNode oNode in a_oNodes)
					m_oElements.Add(HTMLElementClass.Create(oNode, a_oDocument));
		}

		public int length
		{
			get { return m_oElements.Count; }
		}

		public object item(object name, object index)
		{
			// A number picks the element at that position; anything else, or a position past the
			// end, finds nothing.
			if (name is int && (int)name >= 0 && (int)name < m_oElements.Count)
				return m_oElements[(int)name];
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_oElements.GetEnumerator();
		}
	}
}
