using System;
using System.Collections.Generic;
using System.Linq;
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
