using System;
using System.Xml;
using DbCalvoLio;
using Xunit;

namespace DbCalvoLio.Tests
{
	public class CUserSponsoredAdTests
	{
		private static XmlDocument oLoad(string a_sXml)
		{
			XmlDocument oDoc = new XmlDocument();
			oDoc.LoadXml(a_sXml);
			return oDoc;
		}

		[Fact]
		public void RecordFieldsLandInTheirPlacesAndTheXmlCarriesAllButTheTimes()
		{
			UserSponsoredAdsRecord oRecord = new UserSponsoredAdsRecord();
			oRecord.Set(4, false, "Text & <more>", "http://l.example/?a=1&b=2", new DateTime(2007, 3, 4), -1, 21, new DateTime(2007, 6, 7), 30, 40);

			CUserSponsoredAd oAd = new CUserSponsoredAd(oRecord);
			Assert.False(oAd.bEnabled);
			Assert.Equal("Text & <more>", oAd.sText);
			Assert.Equal("http://l.example/?a=1&b=2", oAd.sLink);
			Assert.Equal(new DateTime(2007, 3, 4), oAd.dtTimeChanged);
			Assert.Equal(CUserSponsoredAd.AD_STATUS.REJECTED, oAd.eStatus);
			Assert.Equal(21, oAd.iClicks);
			Assert.Equal(new DateTime(2007, 6, 7), oAd.dtLastClickTime);
			Assert.Equal(30, oAd.iCreditTier1);
			Assert.Equal(40, oAd.iCreditTier2);

			CUserSponsoredAd oRead = new CUserSponsoredAd(oLoad(oAd.sXml()));
			Assert.False(oRead.bEnabled);
			Assert.Equal("Text & <more>", oRead.sText);
			Assert.Equal("http://l.example/?a=1&b=2", oRead.sLink);
			Assert.Equal(CUserSponsoredAd.AD_STATUS.REJECTED, oRead.eStatus);
			Assert.Equal(21, oRead.iClicks);
			Assert.Equal(30, oRead.iCreditTier1);
			Assert.Equal(40, oRead.iCreditTier2);
			Assert.Equal(new DateTime(2000, 1, 1), oRead.dtTimeChanged);
			Assert.Equal(new DateTime(2000, 1, 1), oRead.dtLastClickTime);
		}

		[Fact]
		public void OnlyTheFirstUserSponsoredAdIsReadAndNoneLeavesThePendingDefaults()
		{
			CUserSponsoredAd oNone = new CUserSponsoredAd(oLoad("<ToolbarQuery><UserId>1</UserId></ToolbarQuery>"));
			Assert.False(oNone.bEnabled);
			Assert.Equal(string.Empty, oNone.sText);
			Assert.Equal(CUserSponsoredAd.AD_STATUS.PENDING, oNone.eStatus);
			Assert.Equal(0, oNone.iClicks);

			CUserSponsoredAd oFirst = new CUserSponsoredAd(oLoad(
				"<Q><Inner><UserSponsoredAd><UserSponsoredAdText>one</UserSponsoredAdText>" +
				"<UserSponsoredAdEnabled>True</UserSponsoredAdEnabled></UserSponsoredAd></Inner>" +
				"<UserSponsoredAd><UserSponsoredAdText>two</UserSponsoredAdText></UserSponsoredAd></Q>"));
			Assert.Equal("one", oFirst.sText);
			Assert.True(oFirst.bEnabled);
			Assert.Equal(CUserSponsoredAd.AD_STATUS.PENDING, oFirst.eStatus);
		}
	}
}
