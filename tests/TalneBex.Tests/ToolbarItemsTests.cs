using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace TalneBex.Tests
{
	public class ToolbarItemsTests
	{
		/// <summary>Each plugin's "show on toolbar" key and the toolbar item it governs.</summary>
		private static readonly Dictionary<string, string> m_oPluginItems = new Dictionary<string, string>
		{
			{ "DisplayGooglePagerankOnToolbar", "tsSplitButtonPageRank" },
			{ "DisplayAlexaDataOnToolbar", "tsSplitButtonAlexa" },
			{ "DisplayYahooInlinksOnToolbar", "tsSplitButtonInlinks" },
			{ "NewsDataDisplayOnToolbar", "tsSplitButtonNews" },
			{ "DisplayWebStatsOnToolbar", "tsSplitButtonWebStats" },
			{ "DisplayKeywordsOnToolbar", "tsSplitButtonKeywords" },
			{ "DisplayContentWizardToolbar", "tsSplitButtonContent" },
		};

		private static ToolStripItem oItem(IEToolbar a_oToolbar, string a_sName)
		{
			return CPrivate.Get<ToolStripItem>(a_oToolbar, a_sName);
		}

		[Fact]
		public void EachPluginsShowOnToolbarSettingShowsOrHidesOnlyItsItem()
		{
			using (new CRegistryScope())
			{
				foreach (string sHiddenKey in m_oPluginItems.Keys)
				{
					foreach (string sKey in m_oPluginItems.Keys)
						CRegistryScope.SetRaw(sKey, (sKey != sHiddenKey).ToString());
					using (IEToolbar oToolbar = new IEToolbar())
					{
						foreach (KeyValuePair<string, string> oPair in m_oPluginItems)
						{
							Assert.True(oItem(oToolbar, oPair.Value).Enabled, oPair.Value);
							Assert.True(oItem(oToolbar, oPair.Value).Available == (oPair.Key != sHiddenKey),
								oPair.Value + " with " + sHiddenKey + " off");
						}
					}
				}
			}
		}

		[Fact]
		public void MasterSwitchAndDisplayOnSearchResultsSetTheItemsAndCaptions()
		{
			using (new CRegistryScope())
			{
				using (IEToolbar oToolbar = new IEToolbar())
				{
					// Defaults: switch on, data on search results on, account figures off.
					Assert.True(oItem(oToolbar, "tsTextSearch").Enabled);
					Assert.True(oItem(oToolbar, "tsSplitButtonSearch").Enabled);
					Assert.True(oItem(oToolbar, "tsDDButton_EditorsPicks").Enabled);
					Assert.Equal("CalvoLio.com", oItem(oToolbar, "tsSplitButtonCalvoLio").Text);
					Assert.Equal("Display Data on Search Results (ON)", oItem(oToolbar, "tsmi_Settings_ToolbarDisplayOnDOM").Text);

					// The user switches the toolbar off: every data item is disabled, and the
					// choice is kept.
					oItem(oToolbar, "tsButtonMasterSwitch").PerformClick();
					Assert.False(CToolbarSettings.bToolbarMasterSwitch);
					foreach (string sItem in m_oPluginItems.Values)
						Assert.False(oItem(oToolbar, sItem).Enabled, sItem);
					Assert.False(oItem(oToolbar, "tsTextSearch").Enabled);
					Assert.False(oItem(oToolbar, "tsSplitButtonSearch").Enabled);
					Assert.False(oItem(oToolbar, "tsDDButton_EditorsPicks").Enabled);

					// With the switch off the data-on-search-results toggle is ignored.
					oItem(oToolbar, "tsmi_Settings_ToolbarDisplayOnDOM").PerformClick();
					Assert.True(CToolbarSettings.bToolbarDisplayOnDom);
				}
				CToolbarSettings.bToolbarMasterSwitch = true;
				CToolbarSettings.bToolbarDisplayOnDom = false;
				CAccountSettings.bDisplayOnToolbar = true;
				using (IEToolbar oToolbar = new IEToolbar())
				{
					Assert.Equal("Display Data on Search Results (OFF)", oItem(oToolbar, "tsmi_Settings_ToolbarDisplayOnDOM").Text);
					Assert.True(oItem(oToolbar, "tsSplitButtonPageRank").Enabled);
				}
				CToolbarSettings.bToolbarMasterSwitch = false;
				using (IEToolbar oToolbar = new IEToolbar())
				{
					Assert.False(oItem(oToolbar, "tsSplitButtonPageRank").Enabled);
				}
			}
		}
	}
}
