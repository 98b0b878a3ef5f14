using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>
	/// Search results annotated (CDomManager, CGoogleSearchUnits / CYahooSearchUnits,
	/// CDomSearchUnit.UpdateEPT) for a signed-in user with "Display Data on Search Results" on.
	/// </summary>
	[Collection("Pages")]
	public class SearchResultsTests
	{
		/// <summary>What the data gives for the five results of "blue widgets", in the engines' order.</summary>
		private static readonly string[] s_asBlueWidgets = new[]
		{
			"PR: 5 / Alexa: 48213 (+1520) / Inlinks: 3",
			"PR: 4 (5) / Alexa: 48213 (+1520) / Inlinks: 1 (3)",
			"PR: 3 (5) / Alexa: 48213 (+1520) / Inlinks: 0 (3)",
			"PR: 3 (4) / Alexa: 152004 (-3210) / Inlinks: 0 (1)",
			"PR: 2 (5) / Alexa: 48213 (+1520) / Inlinks: 0 (3)",
		};

		public SearchResultsTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void EachGoogleAndYahooResultGetsItsPagerankAlexaAndInlinksBlock()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			try
			{
				CHost.WaitSignedIn(oWindow);
				CUser.Navigate(oWindow, "http://www.google.com/search?hl=en&q=blue+widgets");
				Assert.Equal(s_asBlueWidgets, CResultsPage.asWaitBlocks(oWindow, 5));

				CUser.Navigate(oWindow, "http://search.yahoo.com/search?p=blue+widgets");
				Assert.Equal(s_asBlueWidgets, CResultsPage.asWaitBlocks(oWindow, 5));
			}
			finally
			{
				oWindow.Close();
			}
		}

		[Fact]
		public void WithDisplayOnResultsOffOrSignedOutThePageStaysAsItCame()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			try
			{
				CHost.WaitSignedIn(oWindow);
				ToolStripItem oDisplay = CUser.oMenuItem(oWindow, "tsSplitButtonCalvoLio", "tsmi_Settings_ToolbarDisplayOnDOM");
				oDisplay.PerformClick();
				Assert.Equal("Display Data on Search Results (OFF)", oDisplay.Text);
				CUser.Navigate(oWindow, "http://www.google.com/search?hl=en&q=blue+widgets");
				CHost.Pump(() => false, 2);
				Assert.Empty(CResultsPage.asBlocks(oWindow));

				// On again: the page shown gets its blocks.
				oDisplay.PerformClick();
				Assert.Equal("Display Data on Search Results (ON)", oDisplay.Text);
				Assert.Equal(s_asBlueWidgets, CResultsPage.asWaitBlocks(oWindow, 5));

				// Signed out (advanced features turned off in the account settings): no blocks.
				CAccountTasks.TurnOffAdvancedFeatures(oWindow);
				Assert.Equal(0, CUser.iUserId);
				Assert.True(CHost.oItem(oWindow, "tsButtonAccountStatus").Available);
				CUser.Navigate(oWindow, "http://search.yahoo.com/search?p=blue+widgets");
				CHost.Pump(() => false, 2);
				Assert.Empty(CResultsPage.asBlocks(oWindow));
			}
			finally
			{
				CToolbarSettings.bToolbarDisplayOnDom = true;
				CAccountTasks.SignInAgain(oWindow);
				oWindow.Close();
			}
		}
	}
}
