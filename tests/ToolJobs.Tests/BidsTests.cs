using System.Linq;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace ToolJobs.Tests
{
	/// <summary>AdWords bids: the research form's columns, the toolbar's keywords caption, the toolbar's keywords caption.</summary>
	[Collection("Tools")]
	public class BidsTests
	{
		private static string sCaption(CBrowserWindow a_oWindow)
		{
			ToolStripItem oKeywords = CHost.oItem(a_oWindow, "tsSplitButtonKeywords");
			CHost.Pump(() => oKeywords.Text.StartsWith("$"), 10);
			return oKeywords.Text;
		}

		/// <summary>The list from the full WordTracker, which asks no captcha.</summary>
		private static void UseFullWordTracker()
		{
			CKeywordSettings.sCurrentKeywordEngine = "WordTracker Full";
			CKeywordSettings.sWordtrackerUsername = "wt-demo";
			CKeywordSettings.sWordtrackerPassword = "wt-pass";
		}

		[Fact]
		public void BidsFillTheResearchListAndTheCaptionForTheSearchBoxAndSearchPages()
		{
			UseFullWordTracker();
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			formKeywordResearch oForm = null;
			try
			{
				oForm = KeywordResearchTests.oResearch(oWindow, "blue widgets");
				Assert.Equal(new[] {
					"blue widgets | 1840 | $0.35 - $1.1 | 24 - 41 | $8.4 - $45.1",
					"cheap blue widgets | 612 | $0.2 - $0.65 | 9 - 15 | $1.8 - $9.75",
					"blue widgets for sale | 233 | $0.4 - $0.9 | 4 - 8 | $1.6 - $7.2" }, KeywordResearchTests.asRows(oForm));
				// The search box's keyword: the middle of its CPC range, its clicks a day.
				Assert.Equal("$0.73 (24-41)", sCaption(oWindow));

				oWindow.oBrowser.Navigate("http://www.google.com/search?hl=en&q=widget+supplies");
				Assert.Equal("$0.53 (6-11)", sCaption(oWindow));
				oWindow.oBrowser.Navigate("http://search.yahoo.com/search?p=keyword+research");
				Assert.Equal("$2.43 (40-77)", sCaption(oWindow));
			}
			finally
			{
				CKeywordSettings.sCurrentKeywordEngine = "WordTracker Free";
				if (oForm != null)
					oForm.Close();
				oWindow.Close();
			}
		}

		[Fact]
		public void AKeywordWithoutAnEstimateKeepsEmptyCellsAndAZeroCaption()
		{
			UseFullWordTracker();
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			formKeywordResearch oForm = null;
			try
			{
				oForm = KeywordResearchTests.oResearch(oWindow, "red widgets");
				Assert.Equal(new[] { "red widgets | 505 |  |  | " }, KeywordResearchTests.asRows(oForm));
				Assert.Equal("$0.00 (0-0)", sCaption(oWindow));
			}
			finally
			{
				CKeywordSettings.sCurrentKeywordEngine = "WordTracker Free";
				if (oForm != null)
					oForm.Close();
				oWindow.Close();
			}
		}
	}
}
