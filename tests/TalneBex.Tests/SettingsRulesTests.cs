using Xunit;

namespace TalneBex.Tests
{
	public class SettingsRulesTests
	{
		[Fact]
		public void UnsetValuesReadAsTheirDefaultsAndStoreThem()
		{
			using (new CRegistryScope())
			using (new IEToolbar())
			{
				Assert.Equal(5, CToolbarSettings.iMaximumThreads);
				Assert.Equal("5", CRegistryScope.sRaw("MaximumThreads"));
				Assert.True(CToolbarSettings.bToolbarMasterSwitch);
				Assert.Equal("Google", CSearchSettings.sCurrentSearchEngine);
				Assert.Equal("WordTracker Free", CKeywordSettings.sCurrentKeywordEngine);
				Assert.Equal(10, CNewsSettings.iMinutesBetweenUpdates);
				Assert.True(CAccountSettings.bEnableAdvancedFeatures);
				Assert.False(CAccountSettings.bDisplayOnToolbar);
				Assert.Empty(CWebStatsSettings.iaUrlIds);
				Assert.Equal("", CAccountSettings.sToolbarPassword);
			}
		}

		[Fact]
		public void StoredTextThatDoesNotParseFallsBackToTheDefault()
		{
			using (new CRegistryScope())
			using (new IEToolbar())
			{
				CRegistryScope.SetRaw("MaximumThreads", "many");
				CRegistryScope.SetRaw("ToolbarMasterSwitch", "maybe");
				Assert.Equal(5, CToolbarSettings.iMaximumThreads);
				Assert.Equal("5", CRegistryScope.sRaw("MaximumThreads"));
				Assert.True(CToolbarSettings.bToolbarMasterSwitch);
				Assert.Equal("True", CRegistryScope.sRaw("ToolbarMasterSwitch"));
			}
		}

		[Fact]
		public void APasswordThatDoesNotDecryptFallsBackToTheDefault()
		{
			using (new CRegistryScope())
			using (new IEToolbar())
			{
				CRegistryScope.SetRaw("WebStatsHopurlPassword", "not a cipher text");
				Assert.Equal("", CWebStatsSettings.sHopurlPassword);
				Assert.NotEqual("not a cipher text", CRegistryScope.sRaw("WebStatsHopurlPassword"));
				Assert.Equal("", CWebStatsSettings.sHopurlPassword);
			}
		}

		[Fact]
		public void TheSettingsFormKeepsItsSpinnerWhenTheStoredLimitIsOutOfItsRange()
		{
			using (new CRegistryScope())
			using (new IEToolbar())
			{
				CToolbarSettings.iMaximumThreads = 500;
				using (formSettings fSettings = new formSettings())
				{
					fSettings.Show();
					Assert.Equal(0m, CPrivate.Get<System.Windows.Forms.NumericUpDown>(fSettings, "numericMaxThreads").Value);
				}
			}
		}
	}
}
