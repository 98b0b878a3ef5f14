using System;
using System.Linq;
using System.Windows.Forms;
using ObroVik.IE;
using TalneBex;
using Xunit;

namespace IEHost.Tests
{
	[Collection("Host")]
	public class SearchTests
	{
		private const string sGoogle = "http://www.google.com/search?hl=en&q=";
		private const string sYahoo = "http://search.yahoo.com/search?fr=yfp-t-501&toggle=1&cop=mss&ei=UTF-8&p=";

		[Fact]
		public void SearchPagesOfGoogleAndYahooCopyTheQueryIntoTheSearchBox()
		{
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			try
			{
				oWindow.oBrowser.Navigate("http://www.google.com/search?hl=en&q=blue+widgets");
				Assert.Equal("blue widgets", CHost.oItem(oWindow, "tsTextSearch").Text);
				Assert.NotEqual("Keywords && Bids", CHost.oItem(oWindow, "tsSplitButtonKeywords").Text);

				oWindow.oBrowser.Navigate("http://search.yahoo.com/search?p=widget+news");
				Assert.Equal("widget news", CHost.oItem(oWindow, "tsTextSearch").Text);
			}
			finally
			{
				oWindow.Close();
			}
		}

		[Fact]
		public void EnterSearchesWithTheEngineAndTheSplitButtonsItemsSwitchIt()
		{
			CSearchSettings.sCurrentSearchEngine = CSearchEngineNames.GOOGLE_SEARCH;
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			try
			{
				// The user clicks the search box, types and presses Enter: the engine's page opens and
				// the keywords caption shows the keyword's bid.
				ToolStripTextBox oSearch = (ToolStripTextBox)CHost.oItem(oWindow, "tsTextSearch");
				ToolStripItem oKeywords = CHost.oItem(oWindow, "tsSplitButtonKeywords");
				CHost.ClickAndType(oSearch.TextBox, "cheap widgets", "Return");
				CHost.Pump(() => oKeywords.Text.StartsWith("$"));
				Assert.Equal(sGoogle + "cheap+widgets", oWindow.oBrowser.LocationURL);
				Assert.StartsWith("$", oKeywords.Text);

				ToolStripSplitButton oEngines = (ToolStripSplitButton)CHost.oItem(oWindow, "tsSplitButtonSearch");
				oEngines.DropDownItems["tsmi_SearchYahoo"].PerformClick();
				Assert.Equal(sYahoo + "cheap+widgets", oWindow.oBrowser.LocationURL);
				Assert.Equal("Yahoo", CSearchSettings.sCurrentSearchEngine);

				oEngines.DropDownItems["tsmi_SearchGoogle"].PerformClick();
				Assert.Equal(sGoogle + "cheap+widgets", oWindow.oBrowser.LocationURL);
				Assert.Equal("Google", CSearchSettings.sCurrentSearchEngine);
			}
			finally
			{
				oWindow.Close();
			}
		}

		/// <summary>The Enter key as the window system delivers it to the box: a carriage return character.</summary>
		internal static void PressEnter(CBrowserWindow oWindow, ToolStripTextBox oBox)
		{
			string sBefore = oWindow.oBrowser.LocationURL;
			Win32.PostMessage(oBox.TextBox.Handle, 0x0102u, new IntPtr('\r'), IntPtr.Zero);
			CHost.Pump(() => oWindow.oBrowser.LocationURL != sBefore, 5);
		}
	}
}
