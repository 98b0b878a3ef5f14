using System.Linq;
using System.Windows.Forms;
using TalneBex;
using Xunit;

namespace IEHost.Tests
{
	/// <summary>The rules that the search box and the page-following rest on.</summary>
	[Collection("Host")]
	public class RuleTests
	{
		[Fact]
		public void SearchTextKeepsItsSignsThroughTheSearchUrlAndBack()
		{
			CSearchSettings.sCurrentSearchEngine = CSearchEngineNames.GOOGLE_SEARCH;
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			try
			{
				ToolStripTextBox oSearch = (ToolStripTextBox)CHost.oItem(oWindow, "tsTextSearch");
				oSearch.Text = "c++ & widgets";
				SearchTests.PressEnter(oWindow, oSearch);

				Assert.Equal("http://www.google.com/search?hl=en&q=c%2b%2b+%26+widgets", oWindow.oBrowser.LocationURL);
				Assert.Equal("c++ & widgets", oSearch.Text);
			}
			finally
			{
				oWindow.Close();
			}
		}

		[Fact]
		public void AKeywordPrefixOpensTheContentWizardInsteadOfSearching()
		{
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			try
			{
				ToolStripTextBox oSearch = (ToolStripTextBox)CHost.oItem(oWindow, "tsTextSearch");
				oSearch.Text = "KW:blue widgets";
				SearchTests.PressEnter(oWindow, oSearch);

				Assert.Equal("http://www.blue-widgets.example/", oWindow.oBrowser.LocationURL);
				formArticles oArticles = Application.OpenForms.OfType<formArticles>().Single();
				ToolStripItem oKeyword = oArticles.Controls.OfType<ToolStrip>().SelectMany(o => o.Items.Find("tstextKeyword", true)).Single();
				Assert.Equal("blue widgets", oKeyword.Text);
				oArticles.Close();
			}
			finally
			{
				oWindow.Close();
			}
		}

		[Fact]
		public void WithTheMasterSwitchOffTheToolbarLeavesThePageAlone()
		{
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			try
			{
				CToolbarSettings.bToolbarMasterSwitch = false;
				oWindow.oBrowser.Navigate("http://www.google.com/search?hl=en&q=blue+widgets");

				Assert.Equal("", CHost.oItem(oWindow, "tsTextSearch").Text);
				Assert.False(CHost.oItem(oWindow, "tsTextSearch").Enabled);
			}
			finally
			{
				CToolbarSettings.bToolbarMasterSwitch = true;
				oWindow.Close();
			}
		}
	}
}
