using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using Xunit;

namespace ToolJobs.Tests
{
	/// <summary>The menu items that open a page in a new browser window.</summary>
	[Collection("Tools")]
	public class MenuPagesTests
	{
		/// <summary>The browser windows with the toolbar that show on the display.</summary>
		private static int iToolbars()
		{
			return CHost.sXdotool("search --onlyvisible --name \"^CalvoLio Toolbar$\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
		}

		/// <summary>
		/// Clicks the item and waits for the window that the browser opens for it, in a process of
		/// its own: true when it shows the page of that title with its toolbar. The user then
		/// closes it (its X client is ended).
		/// </summary>
		private static bool bOpensWithToolbar(CBrowserWindow a_oWindow, string a_sButton, string a_sItem, string a_sTitle)
		{
			int iBefore = iToolbars();
			CTools.oMenuItem(a_oWindow, a_sButton, a_sItem).PerformClick();
			string sWindow = CHost.sXdotool("search --sync --onlyvisible --name \"^" + a_sTitle + " - IEHost$\"", 20).Trim();
			CHost.Pump(() => iToolbars() == iBefore + 1, 20);
			bool bToolbar = iToolbars() == iBefore + 1;
			if (sWindow != "")
				CHost.sXdotool("windowkill " + sWindow);
			CHost.Pump(() => iToolbars() == iBefore, 10);
			return sWindow != "" && bToolbar;
		}

		[Fact]
		public void GoToItemsOpenTheirPagesInANewWindowEachTime()
		{
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			try
			{
				for (int i = 0; i < 2; i++)
				{
					Assert.True(bOpensWithToolbar(oWindow, "tsSplitButtonKeywords", "tsmi_Keywords_GoToAdWords", "Google AdWords"));
					Assert.True(bOpensWithToolbar(oWindow, "tsSplitButtonAlexa", "tsmi_AlexaGoToAlexa", "Alexa - Traffic Details for www.blue-widgets.example"));
					Assert.True(bOpensWithToolbar(oWindow, "tsSplitButtonWebStats", "tsmi_WebStats_goToHopURL", "HopURL"));
				}
				// The window they were opened from keeps its page and its toolbar.
				Assert.Equal("http://www.blue-widgets.example/", oWindow.oBrowser.LocationURL);
				Assert.Equal(1, iToolbars());
			}
			finally
			{
				oWindow.Close();
			}
		}
	}
}
