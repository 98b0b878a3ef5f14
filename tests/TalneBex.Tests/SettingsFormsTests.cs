using System;
using System.Windows.Forms;
using Xunit;

namespace TalneBex.Tests
{
	public class SettingsFormsTests
	{
		/// <summary>
		/// Clicks a plugin button of formSettings; the toolbar opens that plugin's settings
		/// dialog, which the user fills in and saves.
		/// </summary>
		private static void EditThroughSettings<T>(formSettings a_fSettings, string a_sButton, Action<T> a_fEdit) where T : Form
		{
			using (CModalDriver oDriver = new CModalDriver(f => f is T, f =>
			{
				a_fEdit((T)f);
				CPrivate.Get<Button>(f, f is formAccountSettings ? "buttonClose" : "buttonSave").PerformClick();
			}))
			{
				CPrivate.Get<Button>(a_fSettings, a_sButton).PerformClick();
				Assert.True(oDriver.bDone, typeof(T).Name);
			}
		}

		private static void Click(Form a_oForm, string a_sControl)
		{
			// A click as the mouse gives it: the box toggles itself and its Click handler runs.
			CPrivate.Call(CPrivate.Get<CheckBox>(a_oForm, a_sControl), "OnClick", EventArgs.Empty);
		}

		[Fact]
		public void WhatTheUserEntersInTheSettingsFormsIsWhatTheSettingsReadBack()
		{
			using (new CRegistryScope())
			using (IEToolbar oToolbar = new IEToolbar())
			{
				formSettings fSettings = new formSettings();
				fSettings.oToolbar = oToolbar;
				fSettings.Show();
				try
				{
					EditThroughSettings<formYahooInlinksSettings>(fSettings, "buttonInlinksSettings", f =>
					{
						Click(f, "checkboxDiaplayOnDom");
						Click(f, "checkboxDiaplayOnToolbar");
					});
					EditThroughSettings<formAlexaSettings>(fSettings, "buttonAlexaSettings", f =>
						CPrivate.Get<RadioButton>(f, "radioDisplayOnDom_Never").Checked = true);
					EditThroughSettings<formGooglePagerankSettings>(fSettings, "buttonPagerankSettings", f =>
					{
						CPrivate.Get<RadioButton>(f, "radioDisplayOnDom_OnDemand").Checked = true;
						Click(f, "checkboxDiaplayOnToolbar");
					});
					EditThroughSettings<formContentSettings>(fSettings, "buttonContent", f => Click(f, "checkboxDiaplayOnToolbar"));
					EditThroughSettings<formKeywordSettings>(fSettings, "buttonKeywordSearchSettings", f =>
					{
						Click(f, "checkboxWordtrackerFull");
						CPrivate.Get<TextBox>(f, "textWordtrackerUsername").Text = "wt-user";
						CPrivate.Get<TextBox>(f, "textWordtrackerPassword").Text = "wt-secret";
					});
					EditThroughSettings<formNewsSettings>(fSettings, "buttonNewsSettings", f =>
						CPrivate.Get<NumericUpDown>(f, "numericTimeBetweenUpdates").Value = 45);
					EditThroughSettings<formWebStatsSettings>(fSettings, "buttonWebStatsSettings", f =>
					{
						CPrivate.Get<RadioButton>(f, "radioUpdateOption_OnDemand").Checked = true;
						CPrivate.Get<TextBox>(f, "textHopurlUsername").Text = "hop-user";
						CPrivate.Get<TextBox>(f, "textHopurlPassword").Text = "hop-secret";
						CPrivate.Get<Button>(f, "buttonUrlIdsRemoveAll").PerformClick();
						foreach (string sId in new[] { "31", "7" })
						{
							CPrivate.Get<TextBox>(f, "textUrlIdsAdd").Text = sId;
							CPrivate.Get<Button>(f, "buttonUrlIdsAdd").PerformClick();
						}
					});
					CPrivate.Get<NumericUpDown>(fSettings, "numericMaxThreads").Value = 12;
					CPrivate.Get<Button>(fSettings, "buttonClose").PerformClick();
				}
				finally
				{
					fSettings.Dispose();
				}

				// The account dialog, from the toolbar's account button. (Under Mono a dialog
				// that ends by hiding leaves its owner disabled, so it is not opened from
				// formSettings here.)
				using (new CModalDriver(f => f is formAccountSettings, f =>
				{
					CPrivate.Get<CheckBox>(f, "checkboxEnableAdvancedFeatures").Checked = false;
					CPrivate.Get<TextBox>(f, "textSigninUsername").Text = "me@example.com";
					CPrivate.Get<TextBox>(f, "textSigninPassword").Text = "account-secret";
					CPrivate.Get<Button>(f, "buttonClose").PerformClick();
				}))
					CPrivate.Get<ToolStripItem>(oToolbar, "tsButtonAccountStatus").PerformClick();

				Assert.Equal(12, CToolbarSettings.iMaximumThreads);
				Assert.False(CYahooInlinksSettings.bDisplayOnToolbar, "CYahooInlinksSettings.bDisplayOnToolbar");
				Assert.False(CYahooInlinksSettings.bDisplayOnDom, "CYahooInlinksSettings.bDisplayOnDom");
				Assert.Equal("Never", CAlexaSettings.sDisplayOnDomOption);
				Assert.True(CAlexaSettings.bDisplayOnToolbar);
				Assert.False(CGooglePagerankSettings.bDisplayOnToolbar, "CGooglePagerankSettings.bDisplayOnToolbar");
				Assert.Equal("On Demand", CGooglePagerankSettings.sDisplayOnDomOption);
				Assert.False(CContentSettings.bDisplayOnToolbar, "CContentSettings.bDisplayOnToolbar");
				Assert.Equal("WordTracker Full", CKeywordSettings.sCurrentKeywordEngine);
				Assert.Equal("wt-user", CKeywordSettings.sWordtrackerUsername);
				Assert.Equal("wt-secret", CKeywordSettings.sWordtrackerPassword);
				Assert.Equal(45, CNewsSettings.iMinutesBetweenUpdates);
				Assert.Equal("On Demand", CWebStatsSettings.sUpdateOption);
				Assert.Equal("hop-user", CWebStatsSettings.sHopurlUsername);
				Assert.Equal("hop-secret", CWebStatsSettings.sHopurlPassword);
				Assert.Equal(new[] { 31, 7 }, CWebStatsSettings.iaUrlIds);
				Assert.Equal("me@example.com", CAccountSettings.sToolbarUsername);
				Assert.Equal("account-secret", CAccountSettings.sToolbarPassword);
				Assert.False(CAccountSettings.bEnableAdvancedFeatures, "CAccountSettings.bEnableAdvancedFeatures");

				// The news, web stats and account queries that the dialogs started report back
				// (failing offline) on this thread before the toolbar goes.
				CToolbarBrowser.Pump(() => false, 1500);

				// The values are in the registry under the settings' keys, the passwords
				// encrypted.
				Assert.Equal("12", CRegistryScope.sRaw("MaximumThreads"));
				Assert.Equal("False", CRegistryScope.sRaw("DisplayYahooInlinksOnToolbar"));
				Assert.Equal("31,7", CRegistryScope.sRaw("WebStatsUrlIds"));
				foreach (string sKey in new[] { "WordtrackerPassword", "WebStatsHopurlPassword", "ToolbarAccountPassword" })
				{
					Assert.False(string.IsNullOrEmpty(CRegistryScope.sRaw(sKey)), sKey);
					Assert.DoesNotContain("secret", CRegistryScope.sRaw(sKey));
				}

				// The toolbar took the saved choices when each dialog closed.
				Assert.False(CPrivate.Get<ToolStripItem>(oToolbar, "tsSplitButtonInlinks").Available);
				Assert.False(CPrivate.Get<ToolStripItem>(oToolbar, "tsSplitButtonPageRank").Available);
				Assert.False(CPrivate.Get<ToolStripItem>(oToolbar, "tsSplitButtonContent").Available);
				Assert.True(CPrivate.Get<ToolStripMenuItem>(oToolbar, "tsmi_Keywords_UseWordtrackerFull").Checked);
			}
		}
	}
}
