using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace ToolJobs.Tests
{
	[Collection("Tools")]
	public class NewsTests
	{
		/// <summary>The headlines the toolbar holds (one for all its windows).</summary>
		private static CNewsPlugin oNews()
		{
			return (CNewsPlugin)typeof(IEToolbar).GetField("m_oNews", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}

		private static string sCaption(CBrowserWindow a_oWindow)
		{
			ToolStripItem oNewsButton = CHost.oItem(a_oWindow, "tsSplitButtonNews");
			CHost.Pump(() => Regex.IsMatch(oNewsButton.Text, "^News: [0-9]"), 10);
			return oNewsButton.Text;
		}

		[Fact]
		public void NewsCountsTheLastDayAndTheNewOnesListsThemAndRefreshesAfterTheSettingsMinutes()
		{
			DateTime dtWatched = CNewsSettings.dtLastItemWatchedDate;
			int iMinutes = CNewsSettings.iMinutesBetweenUpdates;
			// Last looked at an hour ago; the last fetch long past.
			CNewsSettings.dtLastItemWatchedDate = DateTime.Now.AddHours(-1);
			CNewsSettings.dtLastUpdate = new DateTime(2000, 1, 1);
			CNewsSettings.iMinutesBetweenUpdates = 10;
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			try
			{
				// Of the data's four headlines (30, 300, 1500 and 4000 minutes old) two are of the last
				// 24 hours, one of the last hour.
				Assert.Equal("News: 2 (+1)", sCaption(oWindow));
				Assert.Equal("2 news alerts in the past 24 hours", CHost.oItem(oWindow, "tsSplitButtonNews").ToolTipText);
				CNewsPlugin oFetched = oNews();
				Assert.Equal(4, oFetched.oNewsList.Count);

				// The list goes to a browser control, which has no engine under Mono: the page that the
				// form builds for it (before it marks the headlines seen) is read from a form like it.
				string sListed;
				using (formNews oLike = new formNews(oFetched, null))
					sListed = (string)typeof(formNews).GetMethod("BuildNewsHtml", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oLike, new object[] { oFetched });
				bool bShown = false;
				using (new CModalDriver(f => f is formNews, f =>
				{
					bShown = true;
					CTools.Get<Button>(f, "buttonClose").PerformClick();
				}))
					((ToolStripSplitButton)CHost.oItem(oWindow, "tsSplitButtonNews")).PerformButtonClick();
				Assert.True(bShown);
				Assert.Equal(4, Regex.Matches(sListed, "<tr style='background-color:").Count);
				Assert.Single(Regex.Matches(sListed, "background-color:#ffffcc;").Cast<Match>());
				Assert.Matches("#ffffcc;'><td>[^<]*<br />[^<]*</td><td><a target='_blank' href='http://www.widget-news.example/'>Search engine updates its ranking of shopping sites</a>", sListed);
				// Seen now: the newest headline is the mark.
				Assert.Equal(oFetched.oNewsList.Keys.Last(), CNewsSettings.dtLastItemWatchedDate);

				// Within the settings' minutes the headlines held are shown again, none new now.
				CNewsSettings.dtLastUpdate = DateTime.Now.AddMinutes(-9);
				oWindow.oBrowser.Navigate("http://www.blue-widgets.example/catalog.html");
				Assert.Same(oFetched, oNews());
				Assert.Equal("News: 2", sCaption(oWindow));
				// Showing them again keeps their fetch time, so the minutes still run out.
				Assert.True(DateTime.Now - CNewsSettings.dtLastUpdate > TimeSpan.FromMinutes(8));

				// Past them the page is fetched again.
				CNewsSettings.dtLastUpdate = DateTime.Now.AddMinutes(-11);
				oWindow.oBrowser.Navigate("http://www.blue-widgets.example/");
				Assert.NotSame(oFetched, oNews());
				Assert.Equal("News: 2", sCaption(oWindow));
				Assert.Equal(4, oNews().oNewsList.Count);
			}
			finally
			{
				CNewsSettings.dtLastItemWatchedDate = dtWatched;
				CNewsSettings.iMinutesBetweenUpdates = iMinutes;
				oWindow.Close();
			}
		}

		[Fact]
		public void NewsShowsWhileTheFirstFetchHasNoHeadlinesYetAndKeepsTheMark()
		{
			DateTime dtWatched = CNewsSettings.dtLastItemWatchedDate;
			bool bShown = false;
			// While its first fetch runs, the toolbar holds a plugin without headlines.
			using (new CModalDriver(f => f is formNews, f =>
			{
				bShown = true;
				CTools.Get<Button>(f, "buttonClose").PerformClick();
			}))
			using (formNews oForm = new formNews(new CNewsPlugin(null), null))
				oForm.ShowDialog();
			Assert.True(bShown);
			Assert.Equal(dtWatched, CNewsSettings.dtLastItemWatchedDate);
		}
	}
}
