using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using libSystem;
using libSystem.Utils.Keywords2;
using TalneBex;
using Xunit;

namespace ToolJobs.Tests
{
	/// <summary>Keyword research from the toolbar: the free and the full WordTracker, the captcha.</summary>
	[Collection("Tools")]
	public class KeywordResearchTests
	{
		private CHostFixture m_oFixture;

		public KeywordResearchTests(CHostFixture a_oFixture)
		{
			m_oFixture = a_oFixture;
		}

		/// <summary>The search box's keyword, then the Keywords button: the research form searches it.</summary>
		internal static formKeywordResearch oResearch(CBrowserWindow a_oWindow, string a_sKeyword)
		{
			CHost.oItem(a_oWindow, "tsTextSearch").Text = a_sKeyword;
			((ToolStripSplitButton)CHost.oItem(a_oWindow, "tsSplitButtonKeywords")).PerformButtonClick();
			formKeywordResearch oForm = CTools.oWaitForm<formKeywordResearch>();
			WaitDone(oForm);
			return oForm;
		}

		/// <summary>Keywords and bids are in once Save is enabled again.</summary>
		internal static void WaitDone(formKeywordResearch a_oForm)
		{
			CHost.Pump(() => CTools.Get<Button>(a_oForm, "buttonSave").Enabled && CTools.Get<Label>(a_oForm, "labelStatus").Text == "Status: Completed.", 20);
		}

		/// <summary>Types a keyword in the form and presses Search.</summary>
		internal static void Search(formKeywordResearch a_oForm, string a_sKeyword)
		{
			CTools.Get<TextBox>(a_oForm, "textKeyword").Text = a_sKeyword;
			Button oSearch = CTools.Get<Button>(a_oForm, "buttonSearchKeyword");
			CTools.OnItsThread(oSearch, oSearch.PerformClick);
			WaitDone(a_oForm);
		}

		internal static string[] asRows(formKeywordResearch a_oForm)
		{
			return CTools.Get<ListView>(a_oForm, "listKeywords").Items.Cast<ListViewItem>()
				.Select(o => string.Join(" | ", o.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
		}

		/// <summary>The random of the captcha the free tool asked for, from the image address it gave.</summary>
		private static string sRandom(formKeywordResearch a_oForm)
		{
			CKeywordsWordTrackerFree oParser = (CKeywordsWordTrackerFree)CTools.Get<CKeywordsWithParser>(a_oForm, "m_oKeywordParser");
			return oParser.sCaptchaImageUrl.Substring(oParser.sCaptchaImageUrl.IndexOf("random=") + 7);
		}

		/// <summary>Reads the captcha (the stand-in tells its text), types it, or a_sTyped, and presses OK or Cancel.</summary>
		private CModalDriver oCaptchaAnswer(formKeywordResearch a_oResearch, Func<string, string> a_fTyped, bool a_bCancel = false, int a_iTimes = 1)
		{
			return new CModalDriver(f => f is formWordtrackerCaptcha, f =>
			{
				Assert.NotNull(CTools.Get<PictureBox>(f, "pictureCaptchaImage").Image);
				CTools.Get<TextBox>(f, "textCaptchaText").Text = a_fTyped(m_oFixture.oWeb.sCaptchaText(sRandom(a_oResearch)));
				CTools.Get<Button>(f, a_bCancel ? "buttonCancel" : "buttonOK").PerformClick();
			}, a_iTimes);
		}

		[Fact]
		public void WordTrackerFreeListsTheSeedsKeywordsAndSendsTheTypedCaptchaBack()
		{
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			formKeywordResearch oForm = null;
			try
			{
				CTools.oMenuItem(oWindow, "tsSplitButtonKeywords", "tsmi_Keywords_UseWordtrackerFree").PerformClick();
				oForm = oResearch(oWindow, "blue widgets");
				Assert.Equal("Keyword database: WordTracker Free", CTools.Get<Label>(oForm, "labelKeywordsDatabase").Text);
				Assert.Equal("Keywords found: 3", CTools.Get<Label>(oForm, "labelKeywordFound").Text);
				Assert.Equal(new[] { "blue widgets", "cheap blue widgets", "blue widgets for sale" }, asRows(oForm).Select(s => s.Split('|')[0].Trim()));
				Assert.Equal("1840", CTools.Get<ListView>(oForm, "listKeywords").Items[0].SubItems[1].Text);

				// The site asks for the captcha every few queries; the user first types wrong letters,
				// which bring a new captcha, then what the image shows. The dialog opens on the research
				// form's own thread, the search's worker waiting for its answer.
				int iTyped = 0;
				using (CModalDriver oCaptcha = oCaptchaAnswer(oForm, s => iTyped++ == 0 ? "12345" : s, a_iTimes: 2))
				{
					for (int i = 0; i < 3 && oCaptcha.iDone == 0; i++)
						Search(oForm, "keyword research");
					Assert.Equal(2, oCaptcha.iDone);
				}
				Assert.Equal(new[] { "keyword research", "keyword research tool" }, asRows(oForm).Select(s => s.Split('|')[0].Trim()));
				// The captcha has ended: the form takes the next seed keyword.
				Search(oForm, "blue widgets");
				Assert.Equal(3, asRows(oForm).Length);
			}
			finally
			{
				if (oForm != null)
					oForm.Close();
				oWindow.Close();
			}
		}
			[Fact]
		public void WordTrackerFullListsWithTheStoredAccountAndShowsTheQueriesLeft()
		{
			CKeywordSettings.sWordtrackerUsername = "wt-demo";
			CKeywordSettings.sWordtrackerPassword = "wt-pass";
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			formKeywordResearch oForm = null;
			try
			{
				CTools.oMenuItem(oWindow, "tsSplitButtonKeywords", "tsmi_Keywords_UseWordtrackerFull").PerformClick();
				oForm = oResearch(oWindow, "blue widgets");
				Assert.Equal(new[] { "blue widgets | 1840", "cheap blue widgets | 612", "blue widgets for sale | 233" }, asRows(oForm).Select(s => string.Join("|", s.Split('|').Take(2)).Trim()));
				// Each search spends one query of the account's daily allowance.
				Match oLeft = Regex.Match(CTools.Get<Label>(oForm, "labelKeywordsDatabase").Text, @"^Keyword database: WordTracker Full \(Daily queries left: ([0-9]+)\)$");
				Assert.True(oLeft.Success);
				Search(oForm, "widgets");
				Assert.Equal("Keyword database: WordTracker Full (Daily queries left: " + (int.Parse(oLeft.Groups[1].Value) - 1) + ")", CTools.Get<Label>(oForm, "labelKeywordsDatabase").Text);
				Assert.Equal(5, asRows(oForm).Length);
				// The ampersand is sent as part of the keyword: only the rows with all its words.
				Search(oForm, "blue widgets & sale");
				Assert.Equal(new[] { "blue widgets for sale" }, asRows(oForm).Select(s => s.Split('|')[0].Trim()));

				// A wrong password: the site refuses every page; the code lists nothing and shows -1 left.
				CKeywordSettings.sWordtrackerPassword = "wrong";
				Search(oForm, "widgets");
				Assert.Empty(asRows(oForm));
				Assert.Equal("Keywords found: 0", CTools.Get<Label>(oForm, "labelKeywordFound").Text);
				Assert.Equal("Keyword database: WordTracker Full (Daily queries left: -1)", CTools.Get<Label>(oForm, "labelKeywordsDatabase").Text);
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
