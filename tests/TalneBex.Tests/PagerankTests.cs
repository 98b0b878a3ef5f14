using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TalneBex.Tests
{
	public class PagerankTests
	{
		private static string sExpectedRequest(string a_sPage)
		{
			string sQuery = "info:" + a_sPage;
			return "http://www.google.com/search?client=navclient-auto&ch=6" + CPagerankChecksum.iChecksum(sQuery)
				+ "&features=Rank&q=" + sQuery;
		}

		[Fact]
		public void ANavigationAsksGoogleWithTheChecksumOfPageAndDomainAndShowsBothRanks()
		{
			using (new CRegistryScope())
			using (CCaptureProxy oWeb = new CCaptureProxy(sUrl =>
				sUrl.Contains("features=Rank") ? (sUrl.Contains("page.html") ? "Rank_1:1:4" : "Rank_1:1:6") : ""))
			using (IEToolbar oToolbar = new IEToolbar())
			{
				CToolbarBrowser oBrowser = new CToolbarBrowser();
				oBrowser.Site(oToolbar);
				ToolStripItem oPageRank = CPrivate.Get<ToolStripItem>(oToolbar, "tsSplitButtonPageRank");
				try
				{
					oBrowser.NavigateComplete("http://www.example.com/dir/page.html");
					CToolbarBrowser.Pump(() => oPageRank.Text != "PR: ?", 20000);

					string[] asGoogle = oWeb.asUrls.Where(s => s.Contains("features=Rank")).OrderBy(s => s.Length).ToArray();
					Assert.Equal(new[] { sExpectedRequest("http://www.example.com"), sExpectedRequest("http://www.example.com/dir/page.html") },
						asGoogle);
					Assert.Equal("PR: 4 (6)", oPageRank.Text);
				}
				finally
				{
					oBrowser.Unsite(oToolbar);
				}
			}
		}

		/// <summary>
		/// The "info:"-prefixed text is one block without a tail, one block with the longest tail
		/// (which runs every case of the tail's switch), and three blocks ending in a value above
		/// 255.
		/// </summary>
		[Fact]
		public void TheChecksumCoversTheTailAndLongerInput()
		{
			CGooglePagerank oPagerank = new CGooglePagerank("http://x.example/", null);
			foreach (int iLength in new[] { 12, 23, 36 })
			{
				string sPage = ("http://" + new string('b', 40)).Substring(0, iLength - 5);
				if (iLength == 36)
					sPage = sPage.Substring(0, sPage.Length - 1) + "\u0142";
				Assert.Equal(sExpectedRequest(sPage), (string)CPrivate.Call(oPagerank, "GetPagerankUrl", sPage));
			}
		}

		[Fact]
		public void OnlyARankLineOfThreePartsGivesARank()
		{
			CGooglePagerank oPagerank = new CGooglePagerank("http://x.example/", null);
			Assert.Equal(10, (int)CPrivate.Call(oPagerank, "GetPagerankFromResponse", "Rank_1:1:10\n"));
			Assert.Equal(0, (int)CPrivate.Call(oPagerank, "GetPagerankFromResponse", "Rank_1:1"));
			Assert.Equal(0, (int)CPrivate.Call(oPagerank, "GetPagerankFromResponse", "Rank_1:1:none"));
			Assert.Equal(0, (int)CPrivate.Call(oPagerank, "GetPagerankFromResponse", ""));
		}
	}
}
