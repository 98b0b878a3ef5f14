// Stands in for a window of the Windows web browser: an address box, the band area where toolbars
// show, and the page area (the page's text, its links below; plain), drawn again as the page's DOM
// changes. A right click on selected text offers the context-menu extensions; closing the window
// quits the browser object.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HtmlAgilityPack;
using mshtml;
using ObroVik.IE;

namespace IEHost
{
	[Guid("C41F8A62-0E7D-4B35-A9D3-58B2E6F10C97"), ComVisible(true)]
	public class CBrowserWindow : Form, IOleWindow
	{
		private TextBox m_oAddress = new TextBox();
		private Panel m_oBands = new Panel();
		private TextBox m_oPage = new TextBox();
		private ListBox m_oLinks = new ListBox();
		private ContextMenuStrip m_oPageMenu = new ContextMenuStrip();
		private List<string> m_aLinkUrls = new List<string>();
		private CBrowser m_oBrowser;
		private string m_sStartUrl;
		private int m_iDrawPending;

		public CBrowserWindow(string sUrl)
		{
			m_sStartUrl = sUrl;
			m_oBrowser = new CBrowser(this);
			Text = "IEHost";
			Size = new Size(1000, 700);
			m_oAddress.Dock = DockStyle.Top;
			m_oAddress.KeyDown += (o, e) => { if (e.KeyCode == Keys.Enter) m_oBrowser.Navigate(m_oAddress.Text); };
			m_oBands.Dock = DockStyle.Top;
			m_oBands.Height = 0;
			m_oPage.Dock = DockStyle.Fill;
			m_oPage.Multiline = true;
			m_oPage.ReadOnly = true;
			m_oPage.ScrollBars = ScrollBars.Vertical;
			m_oPage.BackColor = Color.White;
			m_oPage.ContextMenuStrip = m_oPageMenu;
			// Mono gives a TextBox a text menu of its own, which comes before the strip.
			m_oPage.ContextMenu = null;
			m_oPageMenu.Opening += PageMenu_Opening;
			m_oLinks.Dock = DockStyle.Bottom;
			m_oLinks.Height = 140;
			m_oLinks.Click += (o, e) => { if (m_oLinks.SelectedIndex >= 0) m_oBrowser.Navigate(m_aLinkUrls[m_oLinks.SelectedIndex]); };
			Controls.Add(m_oPage);
			Controls.Add(m_oLinks);
			Controls.Add(m_oBands);
			Controls.Add(m_oAddress);
		}

		public CBrowser oBrowser
		{
			get { return m_oBrowser; }
		}

		public TextBox oPage
		{
			get { return m_oPage; }
		}

		public ContextMenuStrip oPageMenu
		{
			get { return m_oPageMenu; }
		}

		public List<string> aLinkUrls
		{
			get { return m_aLinkUrls; }
		}

		/// <summary>
		/// A window of its own, as the browser opens one, in a browser process of its own: the
		/// framework keeps one module a thread, as the browser gives each window its thread, and
		/// Mono's X11 driver hangs with windows on several threads of one process.
		/// </summary>
		public static void OpenWindow(string sUrl)
		{
			string sProgram = new Uri(typeof(CBrowserWindow).Assembly.CodeBase).LocalPath;
			Process.Start(new ProcessStartInfo(sProgram, "\"" + sUrl + "\"") { UseShellExecute = false });
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			m_oBrowser.LoadHelpers();
			// The modules load their bands from messages they posted; the first page comes after them.
			BeginInvoke(new Action(() => m_oBrowser.Navigate(m_sStartUrl)));
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_oBrowser.Quit();
			base.OnFormClosed(e);
		}

		public void AddBand(Control oBand, int iHeight)
		{
			oBand.Dock = DockStyle.Top;
			oBand.Height = iHeight;
			m_oBands.Controls.Add(oBand);
			m_oBands.Height += iHeight;
		}

		public void ShowPage(string sUrl, HTMLDocumentClass oDocument)
		{
			m_oAddress.Text = sUrl;
			oDocument.Changed += Document_Changed;
			DrawPage(oDocument);
		}

		/// <summary>
		/// The toolbar's workers write into the page: the page shown is drawn again on the window's
		/// thread, once for the writes that come meanwhile.
		/// </summary>
		private void Document_Changed(object sender, EventArgs e)
		{
			if (Interlocked.Exchange(ref m_iDrawPending, 1) == 0 && IsHandleCreated)
				BeginInvoke(new Action(() =>
				{
					m_iDrawPending = 0;
					DrawPage((HTMLDocumentClass)m_oBrowser.Document);
				}));
		}

		private void DrawPage(HTMLDocumentClass oDocument)
		{
			string sUrl = m_oAddress.Text;
			StringBuilder sbText = new StringBuilder();
			m_aLinkUrls.Clear();
			m_oLinks.Items.Clear();
			// The tree is read as the DOM's own calls read it: holding the document.
			lock (oDocument)
			{
				HtmlNode oTitle = oDocument.DocumentNode.SelectSingleNode("//title");
				Text = (oTitle == null ? sUrl : HtmlEntity.DeEntitize(oTitle.InnerText).Trim()) + " - IEHost";
				AppendText(oDocument.DocumentNode, sbText);
			}
			m_oPage.Text = sbText.ToString().Trim();
			foreach (IHTMLElement oElement in oDocument.getElementsByTagName("a"))
			{
				string sHref = ((mshtml.IHTMLAnchorElement)oElement).href;
				if (string.IsNullOrEmpty((string)oElement.getAttribute("href", 0)) || sHref.StartsWith("javascript:"))
					continue;
				m_aLinkUrls.Add(sHref);
				m_oLinks.Items.Add(oElement.innerText.Trim() + "   <" + sHref + ">");
			}
		}

		private static void AppendText(HtmlNode oNode, StringBuilder sbText)
		{
			foreach (HtmlNode oChild in oNode.ChildNodes)
			{
				if (oChild.NodeType == HtmlNodeType.Text)
				{
					string sText = HtmlEntity.DeEntitize(oChild.InnerText);
					sbText.Append(string.Join(" ", sText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
					if (sText.Length > 0 && char.IsWhiteSpace(sText[sText.Length - 1]))
						sbText.Append(' ');
				}
				else if (oChild.NodeType == HtmlNodeType.Element && oChild.Name != "script" && oChild.Name != "style" && oChild.Name != "title")
				{
					bool bBlock = Array.IndexOf(new[] { "p", "div", "br", "li", "h1", "h2", "h3", "h4", "tr", "table", "form", "ul", "ol" }, oChild.Name) >= 0;
					AppendText(oChild, sbText);
					if (bBlock)
						sbText.Append("\r\n");
				}
			}
		}

		/// <summary>The browser's menu on a selection: the context-menu extensions, each run by its script.</summary>
		private void PageMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			m_oPageMenu.Items.Clear();
			HTMLDocumentClass oDocument = (HTMLDocumentClass)m_oBrowser.Document;
			oDocument.Select(m_oPage.SelectedText);
			if (m_oPage.SelectionLength == 0)
			{
				e.Cancel = true;
				return;
			}
			foreach (CMenuScript oScript in CMenuScript.aForSelection())
				m_oPageMenu.Items.Add(oScript.sCaption, null, (o, a) => oScript.Run(new CHtmlWindow(oDocument)));
		}

		public void GetWindow(out IntPtr phwnd)
		{
			phwnd = Handle;
		}

		public void ContextSensitiveHelp(bool fEnterMode)
		{
		}
	}
}
