using System.Linq;
using ObroVik.IE;
using TalneBex;
using Xunit;

namespace IEHost.Tests
{
	[Collection("Host")]
	public class StartTests
	{
		[Fact]
		public void TheStartSitesTheModuleShowsTheToolbarAndItFollowsThePage()
		{
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			try
			{
				IxtaRen.IEModule oModule = Assert.IsType<IxtaRen.IEModule>(Assert.Single(oWindow.oBrowser.aModules));
				IEToolbar oToolbar = CHost.oToolbar(oWindow);
				// Connected: the module is this thread's, holds the browser and has its toolbar.
				Assert.Same(oModule, ADXIEModule.CurrentInstance[Win32.GetCurrentThreadId()]);
				Assert.Same(oWindow.oBrowser, oModule.IEApp);
				Assert.Same(oToolbar, oModule.IEToolbar);
				Assert.Same(oWindow.oBrowser.Document, oToolbar.HTMLDocument);
				Assert.True(oToolbar.Visible);
				Assert.Same(oWindow, oToolbar.FindForm());
				foreach (string sItem in new[] { "tsTextSearch", "tsSplitButtonSearch", "tsSplitButtonKeywords", "tsSplitButtonPageRank", "tsSplitButtonAlexa", "tsSplitButtonInlinks" })
					Assert.True(CHost.oItem(oWindow, sItem).Available, sItem);

				CHost.Pump(() => CHost.oItem(oWindow, "tsSplitButtonPageRank").Text == "PR: 5");
				Assert.Equal("PR: 5", CHost.oItem(oWindow, "tsSplitButtonPageRank").Text);
				Assert.Equal("", CHost.oItem(oWindow, "tsTextSearch").Text);
				Assert.Equal("Keywords && Bids", CHost.oItem(oWindow, "tsSplitButtonKeywords").Text);
			}
			finally
			{
				oWindow.Close();
			}
		}
	}
}
