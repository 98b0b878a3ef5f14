using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>The affiliate program form (main menu, Affiliate program...) against the account service.</summary>
	[Collection("Pages")]
	public class AffiliateTests
	{
		private CHostFixture m_oFixture;

		public AffiliateTests(CHostFixture oFixture)
		{
			m_oFixture = oFixture;
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void TheFormShowsTheServersFiguresAndSendsBackClickbankIdProductIdsAndSponsoredAdAndPreviewsTheAds()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			StubWeb.CAccount oAccount = m_oFixture.oWeb.oData.oAccount("demo@calvolio.example");
			string sClickbank = oAccount.sClickbankId, sProducts = oAccount.sAffiliateProductIds, sAd = oAccount.sSponsoredAdText;
			try
			{
				CHost.WaitSignedIn(oWindow);
				string[] asShown = null;
				string sAdsTitle = null;
				string[] aMessages = null;
				using (CDialogs oDialogs = new CDialogs())
				{
					oDialogs.On<formAffiliateAds>(o =>
					{
						sAdsTitle = o.Text;
						CUser.oControl<Button>(o, "buttonClose").PerformClick();
					});
					oDialogs.On<formToolbarAffiliate>(o =>
					{
						Label oClicks = CUser.oControl<Label>(o, "labelClicks");
						CHost.Pump(() => oClicks.Text.EndsWith("1480"), 15);
						asShown = new[] { oClicks.Text, CUser.oControl<Label>(o, "labelReferrals").Text, CUser.oControl<TextBox>(o, "textClickBankID").Text,
							CUser.oControl<TextBox>(o, "textAdsClickbankIds").Text, CUser.oControl<TextBox>(o, "textAffiliateLink").Text,
							CUser.oControl<TextBox>(o, "textUserSponsoredAdText").Text, CUser.oControl<Label>(o, "labelUserSponsoredAdCredit").Text };

						CUser.oControl<TextBox>(o, "textClickBankID").Text = "danamoss7";
						CUser.oControl<Button>(o, "buttonUpdateClickbankId").PerformClick();
						CHost.Pump(() => oAccount.sClickbankId == "danamoss7", 15);

						TabControl oTabs = CUser.oControl<TabControl>(o, "tabControl1");
						oTabs.SelectedTab = CUser.oControl<TabPage>(o, "tabPageEditorsPicks");
						CUser.oControl<TextBox>(o, "textAdsClickbankIds").Text = "kwgold,artpack";
						CUser.oControl<Button>(o, "buttonUpdateAffiliateAds").PerformClick();
						CHost.Pump(() => sAdsTitle != null, 15);

						oTabs.SelectedTab = CUser.oControl<TabPage>(o, "tabPageUserSponsoredAd");
						CUser.oControl<TextBox>(o, "textUserSponsoredAdText").Text = "Kayaks & canoes 4 rent";
						CUser.oControl<Button>(o, "buttonUserSponsoredAdUpdate").PerformClick();
						CHost.Pump(() => oDialogs.aMessages.Count > 0, 15);
						CUser.oControl<Button>(o, "buttonClose").PerformClick();
					});
					CUser.oMenuItem(oWindow, "tsSplitButtonCalvoLio", "tsmi_Settings_Affiliates").PerformClick();
					aMessages = oDialogs.aMessages.ToArray();
				}
				Assert.Equal(new[] { "Clicks:      1480", "Referrals: 17", "danamoss", "widgetpro,kwgold", "http://www.toolbar-vendor.example/toolbar/?affid=1001",
					"Blue widgets at factory prices", "52 (40 clicks from tier 1 / 12 clicks from tier 2)" }, asShown);
				Assert.Equal("danamoss7", oAccount.sClickbankId);
				Assert.Equal("kwgold,artpack", oAccount.sAffiliateProductIds);
				Assert.NotNull(sAdsTitle);
				Assert.Equal("Kayaks & canoes 4 rent", oAccount.sSponsoredAdText);
				Assert.Equal(0, oAccount.iSponsoredAdStatus);
				Assert.Equal(new[] { "Your approval request has been accepted and will be handled shortly." }, aMessages);
			}
			finally
			{
				oAccount.sClickbankId = sClickbank;
				oAccount.sAffiliateProductIds = sProducts;
				oAccount.sSponsoredAdText = sAd;
				oWindow.Close();
			}
		}
	}
}
