using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>The toolbar's master switch over the page jobs.</summary>
	[Collection("Pages")]
	public class MasterSwitchTests
	{
		public MasterSwitchTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void OffNoPageJobRunsOnAgainTheyRunForTheCurrentPage()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/catalog.html");
			try
			{
				CHost.WaitSignedIn(oWindow);
				Assert.Equal("PR: 4 (5)", CUser.sCaption(oWindow, "tsSplitButtonPageRank"));
				Assert.Equal("Inlinks: 1 (3)", CUser.sCaption(oWindow, "tsSplitButtonInlinks"));
				Assert.Equal("48213 (+1520)", CUser.sCaption(oWindow, "tsSplitButtonAlexa"));
				ToolStripItem oSwitch = CHost.oItem(oWindow, "tsButtonMasterSwitch");
				oSwitch.PerformClick();
				Assert.False(CToolbarSettings.bToolbarMasterSwitch);

				oWindow.oBrowser.Navigate("http://www.google.com/search?hl=en&q=blue+widgets");
				CHost.Pump(() => false, 2);
				Assert.Equal("PR: 4 (5)", CHost.oItem(oWindow, "tsSplitButtonPageRank").Text);
				Assert.Equal("Inlinks: 1 (3)", CHost.oItem(oWindow, "tsSplitButtonInlinks").Text);
				Assert.Equal("48213 (+1520)", CHost.oItem(oWindow, "tsSplitButtonAlexa").Text);
				Assert.Equal("", CHost.oItem(oWindow, "tsTextSearch").Text);
				Assert.Empty(CResultsPage.asBlocks(oWindow));

				oSwitch.PerformClick();
				Assert.True(CToolbarSettings.bToolbarMasterSwitch);
				Assert.Equal("PR: NA", CUser.sCaption(oWindow, "tsSplitButtonPageRank"));
				Assert.Equal("0 (+0)", CUser.sCaption(oWindow, "tsSplitButtonAlexa"));
				Assert.Equal("blue widgets", CHost.oItem(oWindow, "tsTextSearch").Text);
				Assert.Equal(5, CResultsPage.asWaitBlocks(oWindow, 5).Length);
			}
			finally
			{
				CToolbarSettings.bToolbarMasterSwitch = true;
				oWindow.Close();
			}
		}
	}
}
