using System;
using System.Xml;
using DbCalvoLio;
using Xunit;

namespace DbCalvoLio.Tests
{
	/// <summary>
	/// The job: the server writes its ads and the user's sponsored ad into the query answer, and
	/// the toolbar reads them back from that XML and shows the Editor's Picks.
	/// </summary>
	public class CAdsModelJobTests
	{
		[Fact]
		public void AdsAndUserSponsoredAdTravelThroughTheQueryXmlToTheEditorsPicks()
		{
			CAds oServerAds = new CAds();
			oServerAds.Add(new CAd("7", "Keyword Secrets", "Find the words that sell", "http://shop.example/7"));
			oServerAds.Add(new CAd("9", "Traffic Machine", "More visitors", "http://shop.example/9"));

			UserSponsoredAdsRecord oRecord = new UserSponsoredAdsRecord();
			oRecord.Set(12, true, "My own ad", "http://mine.example/", new DateTime(2008, 5, 1), 1, 3, new DateTime(2008, 5, 2), 10, 5);
			CUserSponsoredAd oServerUserAd = new CUserSponsoredAd(oRecord);

			XmlDocument oAnswer = new XmlDocument();
			oAnswer.LoadXml("<ToolbarQuery><UserId>12</UserId>" + oServerAds.sXml() + oServerUserAd.sXml() + "</ToolbarQuery>");

			CAds oAds = new CAds(oAnswer);
			CUserSponsoredAd oUserAd = new CUserSponsoredAd(oAnswer);

			Assert.Equal("7,9", oAds.sProductIdsCsv());
			Assert.Equal("Traffic Machine", oAds[1].sTitle);
			Assert.Equal("Find the words that sell", oAds[0].sDescription);
			Assert.Equal("http://shop.example/9", oAds[1].sLink);
			Assert.Contains("Editor's Picks", oAds.sVerticalAdsBlock());
			Assert.Contains("href='http://shop.example/7'", oAds.sVerticalAdsBlock());

			Assert.True(oUserAd.bEnabled);
			Assert.Equal("My own ad", oUserAd.sText);
			Assert.Equal("http://mine.example/", oUserAd.sLink);
			Assert.Equal(CUserSponsoredAd.AD_STATUS.APPROVED, oUserAd.eStatus);
			Assert.Equal(3, oUserAd.iClicks);
			Assert.Equal(10, oUserAd.iCreditTier1);
			Assert.Equal(5, oUserAd.iCreditTier2);
		}
	}
}
