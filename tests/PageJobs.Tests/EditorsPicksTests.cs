using System.Linq;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>Editor's Picks: the account service's ads in the toolbar's dropdown.</summary>
	[Collection("Pages")]
	public class EditorsPicksTests
	{
		public EditorsPicksTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void TheDropdownHoldsTheServersAdsMarkedNewUntilClickedAndAnItemOpensItsLink()
		{
			// Picks the user has not seen; the affiliate figures shown, so each page asks the service.
			CToolbarSettings.sLatestEditorsPicks = "";
			CAccountSettings.bDisplayOnToolbar = true;
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			try
			{
				ToolStripDropDownButton oPicks = (ToolStripDropDownButton)CHost.oItem(oWindow, "tsDDButton_EditorsPicks");
				CHost.Pump(() => oPicks.Text == "* NEW Picks! *", 15);
				Assert.Equal("* NEW Picks! *", oPicks.Text);
				Assert.Equal(new[] { "Keyword Goldmine Guide", "", "Article Writing Made Easy", "Blue Widget Secrets" }, oPicks.DropDownItems.Cast<ToolStripItem>().Select(o => o.Text ?? "").ToArray());
				Assert.IsType<ToolStripSeparator>(oPicks.DropDownItems[1]);
				Assert.Equal("EP.com (1480 / 17)", CHost.oItem(oWindow, "tsSplitButtonCalvoLio").Text);

				oPicks.PerformClick();
				Assert.Equal("Editor's Picks!", oPicks.Text);
				// The same picks on the next page: no longer new.
				CUser.Navigate(oWindow, "http://www.widget-news.example/");
				CHost.Pump(() => false, 2);
				Assert.Equal("Editor's Picks!", oPicks.Text);

				oPicks.DropDownItems["tsDDButton_EditorsPicks_2"].PerformClick();
				CHost.Pump(() => oWindow.oBrowser.LocationURL != "http://www.widget-news.example/", 10);
				Assert.Equal("http://www.blue-widgets.example/secrets.html", oWindow.oBrowser.LocationURL);
			}
			finally
			{
				CAccountSettings.bDisplayOnToolbar = false;
				oWindow.Close();
			}
		}
	}
}
