using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using libSystem;
using TalneBex;
using Xunit;

namespace ToolJobs.Tests
{
	/// <summary>A row click in keyword research: that keyword's Google page, its ads.</summary>
	[Collection("Tools")]
	public class AdWordsAdsTests
	{
		private const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary>A left click on a row as Mono's list view gets it: on its inner item control.</summary>
		private static void ClickRow(ListView a_oList, int a_iRow)
		{
			Control oItems = (Control)typeof(ListView).GetField("item_control", FLAGS).GetValue(a_oList);
			System.Drawing.Rectangle oRow = a_oList.Items[a_iRow].Bounds;
			MouseEventArgs oArgs = new MouseEventArgs(MouseButtons.Left, 1, oRow.X + 5, oRow.Y + oRow.Height / 2, 0);
			typeof(Control).GetMethod("OnMouseDown", FLAGS).Invoke(oItems, new object[] { oArgs });
			typeof(Control).GetMethod("OnMouseUp", FLAGS).Invoke(oItems, new object[] { oArgs });
		}

		[Fact]
		public void ARowClickCountsTheAdsOfThatKeywordsGooglePage()
		{
			CKeywordSettings.sCurrentKeywordEngine = "WordTracker Full";
			CKeywordSettings.sWordtrackerUsername = "wt-demo";
			CKeywordSettings.sWordtrackerPassword = "wt-pass";
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			formKeywordResearch oForm = null;
			try
			{
				oForm = KeywordResearchTests.oResearch(oWindow, "blue widgets");
				ListView oList = CTools.Get<ListView>(oForm, "listKeywords");
				Label oFound = CTools.Get<Label>(oForm, "labelAdsFound");
				ClickRow(oList, 1);
				Assert.Equal("cheap blue widgets", oList.SelectedItems[0].Text);
				CHost.Pump(() => oFound.Text != "AdWords ads found", 10);
				Assert.Equal("AdWords ads found: 1", oFound.Text);
				CHost.Pump(() => !CTools.Get<System.ComponentModel.BackgroundWorker>(oForm, "bgWorker_GetAdWords").IsBusy, 5);
				ClickRow(oList, 0);
				CHost.Pump(() => oFound.Text != "AdWords ads found: 1", 10);
				Assert.Equal("AdWords ads found: 3", oFound.Text);

				// The list goes into the form's WebBrowser, which has no engine under Mono (its text
				// reads back empty): the ads of the page it fetched, and the markup of one as the form builds it.
				ArrayList oaAds = CGoogleUtils.oaAdwordsAllItems(csHttp.GetDocumentFromUrl(CGoogleUtils.sWebSearchRequest("blue widgets")));
				Assert.Equal(new[] {
					"Cheap Blue Widgets | Every shade of blue. Ships today. | www.blue-widgets.example | http://www.blue-widgets.example/",
					"Widget Pro Course | Sell widgets online in 12 lessons. | www.blue-widgets.example/course | http://www.blue-widgets.example/course.html",
					"Widget Reviews | We tested twenty blue widgets. | www.widget-news.example | http://www.widget-news.example/reviews.html" },
					oaAds.Cast<CAdwordsItem>().Select(o => o.sTitle + " | " + o.sDescription + " | " + o.sDisplayedUrl + " | " + o.sDestinationUrl));
				string sRow = (string)typeof(formKeywordResearch).GetMethod("sBuildAdHtmlRow", FLAGS).Invoke(oForm, new object[] { 3, oaAds[2] });
				Assert.Contains(">3&nbsp;</td><td style='color:blue;'>Widget Reviews</td>", sRow);
				Assert.Contains("href='http://www.widget-news.example/reviews.html'>www.widget-news.example</a>", sRow);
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
