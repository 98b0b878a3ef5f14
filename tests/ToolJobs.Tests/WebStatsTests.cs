using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace ToolJobs.Tests
{
	[Collection("Tools")]
	public class WebStatsTests
	{
		private static string sCaption(CBrowserWindow a_oWindow)
		{
			ToolStripItem oButton = CHost.oItem(a_oWindow, "tsSplitButtonWebStats");
			CHost.Pump(() => !oButton.Text.StartsWith("Web Stats"), 10);
			return oButton.Text;
		}

		private static void Account(string a_sUsername, string a_sPassword, params int[] a_aiUrlIds)
		{
			CWebStatsSettings.sHopurlUsername = a_sUsername;
			CWebStatsSettings.sHopurlPassword = a_sPassword;
			CWebStatsSettings.iaUrlIds = a_aiUrlIds;
		}

		/// <summary>formWebStats from the button, its rows and status once the figures are in; then closed.</summary>
		private static string[] asStatsForm(CBrowserWindow a_oWindow, out string a_sStatus)
		{
			((ToolStripSplitButton)CHost.oItem(a_oWindow, "tsSplitButtonWebStats")).PerformButtonClick();
			formWebStats oForm = CTools.oWaitForm<formWebStats>();
			ListView oList = CTools.Get<ListView>(oForm, "listStats");
			string[] asRows = null;
			CHost.Pump(() =>
			{
				CTools.OnItsThread(oForm, () => asRows = oList.Items.Cast<ListViewItem>()
					.Select(o => string.Join(" | ", o.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray());
				return asRows.Length > 0;
			}, 10);
			a_sStatus = CTools.sText(CTools.Get<Label>(oForm, "labelStatus"));
			CTools.OnItsThread(oForm, () => CTools.Get<Button>(oForm, "buttonClose").PerformClick());
			return asRows;
		}

		[Fact]
		public void WebStatsShowTodaysTotalsWithTheirIncreasesAndTheFormEachUrl()
		{
			Account("hop-demo", "hop-pass", 501, 502);
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			try
			{
				// The first figures: no increase shown yet.
				Match oFirst = Regex.Match(sCaption(oWindow), "^([0-9]+)  / ([0-9]+)  / ([0-9]+) $");
				Assert.True(oFirst.Success, CHost.oItem(oWindow, "tsSplitButtonWebStats").Text);
				int iRaw = int.Parse(oFirst.Groups[1].Value), iUnique = int.Parse(oFirst.Groups[2].Value), iConversion = int.Parse(oFirst.Groups[3].Value);

				// The next page: both URLs' visitors came (raw 3 + 1, unique 2 + 1, no conversion).
				oWindow.oBrowser.Navigate("http://www.blue-widgets.example/catalog.html");
				Assert.Equal((iRaw + 4) + " (+4) / " + (iUnique + 3) + " (+3) / " + iConversion + " ", sCaption(oWindow));

				string sStatus;
				string[] asRows = asStatsForm(oWindow, out sStatus);
				Assert.Equal("", sStatus);
				Assert.Equal(new[] { "Widget Pro Course", "Keyword Goldmine", "Total" }, asRows.Select(s => s.Split('|')[0].Trim()));
				// Yesterday's figures are the data's; the total row sums the URLs' today and all time.
				Assert.Equal(new[] { "57 / 41 / 2", "20 / 15 / 1", "77 / 56 / 3" }, asRows.Select(s => s.Split('|')[2].Trim()));
				foreach (int iColumn in new[] { 1, 3 })
				{
					int[][] aaiCells = asRows.Select(s => s.Split('|')[iColumn].Split('/').Select(c => int.Parse(c.Trim())).ToArray()).ToArray();
					for (int i = 0; i < 3; i++)
						Assert.Equal(aaiCells[0][i] + aaiCells[1][i], aaiCells[2][i]);
				}
			}
			finally
			{
				Account("", "");
				oWindow.Close();
			}
		}

		[Fact]
		public void TheServersRefusalShowsAsItsReasonOnTheCaptionAndInTheForm()
		{
			Account("hop-demo", "wrong", 501);
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			try
			{
				Assert.Equal("Invalid account name or password.", sCaption(oWindow));
				string sStatus;
				Assert.Equal(new[] { "Total | 0 / 0 / 0 | 0 / 0 / 0 | 0 / 0 / 0" }, asStatsForm(oWindow, out sStatus));
				Assert.Equal("Invalid account name or password.", sStatus);

				// An id that is not the account's.
				Account("hop-demo", "hop-pass", 501, 999);
				oWindow.oBrowser.Navigate("http://www.blue-widgets.example/catalog.html");
				Assert.Equal("URL id 999 is not one of the account's URLs.", sCaption(oWindow));

				// Without an account nothing is asked.
				Account("", "", 501);
				oWindow.oBrowser.Navigate("http://www.blue-widgets.example/");
				Assert.Equal("Web Stats", CHost.oItem(oWindow, "tsSplitButtonWebStats").Text);
			}
			finally
			{
				Account("", "");
				oWindow.Close();
			}
		}
	}
}
