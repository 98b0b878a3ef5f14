using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using mshtml;

namespace PageJobs.Tests
{
	/// <summary>The search results page in the window, as the toolbar's annotation leaves it.</summary>
	public static class CResultsPage
	{
		/// <summary>The text of each result's PR / Alexa / Inlinks block, in page order (none when the page was left as it came).</summary>
		public static string[] asBlocks(CBrowserWindow oWindow)
		{
			HTMLDocument oDocument = (HTMLDocument)oWindow.oBrowser.Document;
			List<string> asBlocks = new List<string>();
			foreach (IHTMLElement oSpan in ((IHTMLDocument3)oDocument).getElementsByTagName("span"))
				if (oSpan.className == "talnebex")
					asBlocks.Add(string.Join(" ", oSpan.innerText.Replace('\u00a0', ' ').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
			return asBlocks.ToArray();
		}

		/// <summary>Waits until every block has all its figures (the workers of each result are done) and returns them.</summary>
		public static string[] asWaitBlocks(CBrowserWindow oWindow, int iResults)
		{
			string[] asFound = new string[0];
			CHost.Pump(() => (asFound = asBlocks(oWindow)).Length == iResults && asFound.All(s => !s.Contains("PR: 0 /") && !s.Contains("Alexa: 0 (+0)") && !s.EndsWith("Inlinks: 0")), 30);
			CHost.Pump(() => false, 1);
			return asBlocks(oWindow);
		}

		/// <summary>The page's text as the window shows it, without its spaces and line breaks.</summary>
		public static string sShown(CBrowserWindow oWindow)
		{
			return string.Concat(oWindow.oPage.Text.Split(new[] { ' ', '\u00a0', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>The user's click on the link in the window's list of the page's links, scrolled to it.</summary>
		public static void ClickLink(CBrowserWindow oWindow, string sHref)
		{
			int iLink = oWindow.aLinkUrls.IndexOf(sHref);
			Xunit.Assert.True(iLink >= 0, sHref + " is not in the window's links");
			ListBox oLinks = oWindow.Controls.OfType<ListBox>().Single();
			oLinks.TopIndex = iLink;
			Rectangle oItem = oLinks.GetItemRectangle(iLink);
			CHost.Click(oLinks, new Point(oItem.X + 20, oItem.Y + oItem.Height / 2));
		}

		/// <summary>The link of the result's block that carries sCommand.</summary>
		public static string sCommandLink(CBrowserWindow oWindow, string sHost, string sCommand)
		{
			HTMLDocument oDocument = (HTMLDocument)oWindow.oBrowser.Document;
			foreach (IHTMLElement oA in ((IHTMLDocument3)oDocument).getElementsByTagName("a"))
			{
				string sHref = ((IHTMLAnchorElement)oA).href;
				if (sHref.Contains("://" + sHost + "/") && sHref.Contains("EPT_COMMAND=" + sCommand))
					return sHref;
			}
			return null;
		}
	}
}
