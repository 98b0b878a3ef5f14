// Stand-in for the browser's HTML document coclass: a document parsed with HtmlAgilityPack, either
// written to by code or handed out by the browser's stand-in (stubs/IEHost) for a page it shows.
using System;
using System.Linq;
using HtmlAgilityPack;

namespace mshtml
{
	public class HTMLDocumentClass : HTMLDocument
	{
		private HtmlDocument m_oDocument = new HtmlDocument();
		private string m_sHtml = string.Empty;
		private string m_sUrl;
		private HTMLSelectionObjectClass m_oSelection;

		/// <summary>Raised after code wrote into an element of the document, on the writer's thread.</summary>
		public event EventHandler Changed;

		public HTMLDocumentClass()
		{
		}

		/// <summary>The document of a page that the browser navigated to.</summary>
		public HTMLDocumentClass(string sHtml, string sUrl)
		{
			m_sUrl = sUrl;
			m_oSelection = new HTMLSelectionObjectClass();
			write(sHtml);
		}

		public HtmlNode DocumentNode
		{
			get { return m_oDocument.DocumentNode; }
		}

		public string URL
		{
			get { return m_sUrl; }
		}

		public void write(params object[] psarray)
		{
			foreach (object oPart in psarray)
				m_sHtml += oPart;
			m_oDocument.LoadHtml(m_sHtml);
		}

		public IHTMLElement getElementById(string v)
		{
			HtmlNode oNode = m_oDocument.GetElementbyId(v);
			return oNode == null ? null : HTMLElementClass.Create(oNode, this);
		}

		public IHTMLElementCollection getElementsByTagName(string v)
		{
			return new HTMLElementCollectionClass(m_oDocument.DocumentNode.Descendants(v.ToLowerInvariant()), this);
		}

		public IHTMLElementCollection all
		{
			get
			{
				// Walked by the collection, which holds the document meanwhile.
				return new HTMLElementCollectionClass(m_oDocument.DocumentNode.Descendants().Where(o => o.NodeType == HtmlNodeType.Element), this);
			}
		}

		// A document that code creates and writes to is shown in no window: it was not navigated
		// to, so it has no location, and nothing in it can be selected.
		public IHTMLLocation location
		{
			get { return m_sUrl == null ? null : new HTMLLocationClass(m_sUrl); }
		}

		public IHTMLSelectionObject selection
		{
			get { return m_oSelection; }
		}

		internal void OnChanged()
		{
			EventHandler oChanged = Changed;
			if (oChanged != null)
				oChanged(this, EventArgs.Empty);
		}

		/// <summary>The browser's part: the text that the user selected in the page, or none.</summary>
		public void Select(string sText)
		{
			if (m_oSelection != null)
				m_oSelection.sText = sText;
		}
	}
}
