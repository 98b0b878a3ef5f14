using System;
using DbCalvoLio;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class CdbUserSponsoredAdsTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public CdbUserSponsoredAdsTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("users", "user_sponsored_ads");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		[Fact]
		public void ApprovedAdsInCreditComeOldestClickFirstAClickIsCountedAndAUsersAdComesWithTheUser()
		{
			UsersRecord oOld = CDbRows.oAddUser(m_oDb, "old", "o", 0, "1.1.1.1");
			UsersRecord oNew = CDbRows.oAddUser(m_oDb, "new", "n", 0, "1.1.1.1");
			CDbRows.oAddAd(m_oDb, oNew.iUserId, true, CUserSponsoredAd.AD_STATUS.APPROVED, 3, new DateTime(2008, 5, 1), 10, 0);
			CDbRows.oAddAd(m_oDb, oOld.iUserId, true, CUserSponsoredAd.AD_STATUS.APPROVED, 4, new DateTime(2008, 4, 1), 2, 3);

			CdbUserSponsoredAds oAds = new CdbUserSponsoredAds();
			Assert.True(oAds.bLoadNextSponsoredAds(m_oDb, 5));
			Assert.Equal(2, oAds.nCount);
			Assert.Equal(oOld.iUserId, ((UserSponsoredAdsRecord)oAds.oRecord(0)).iUserId);
			Assert.Equal(oNew.iUserId, ((UserSponsoredAdsRecord)oAds.oRecord(1)).iUserId);

			CdbUserSponsoredAdsRecord oClicked = new CdbUserSponsoredAdsRecord(oAds.oRecord(0));
			DateTime dBefore = DateTime.Now.AddSeconds(-1);
			oClicked.IncrementClicks(m_oDb);
			Assert.True(oAds.bLoadUserSponsoredAdsByUserId(m_oDb, oOld.iUserId));
			UserSponsoredAdsRecord oRead = (UserSponsoredAdsRecord)oAds.oRecord(0);
			Assert.Equal(5, oRead.iClicks);
			Assert.True(oRead.dLastClickTime >= dBefore);

			CdbFullUserSponsoredAds oFull = new CdbFullUserSponsoredAds();
			Assert.True(oFull.bLoadByUserId(m_oDb, oNew.iUserId));
			Assert.Equal(1, oFull.nCount);
			CdbFullUserSponsoredAdsRecord oUserAd = oFull.oRecord(0);
			Assert.Equal("new", oUserAd.oUsersRecord.sUsername);
			Assert.Equal(oNew.iUserId, oUserAd.oUserSponsoredAdsRecord.iUserId);
			Assert.Equal("Ad of " + oNew.iUserId, oUserAd.oUserSponsoredAdsRecord.sAdText);
		}

		[Fact]
		public void DisabledUnapprovedAndSpentAdsAreNotNextAndTheCountIsKept()
		{
			DateTime dClick = new DateTime(2008, 1, 1);
			CDbRows.oAddAd(m_oDb, 1, false, CUserSponsoredAd.AD_STATUS.APPROVED, 0, dClick, 5, 5);
			CDbRows.oAddAd(m_oDb, 2, true, CUserSponsoredAd.AD_STATUS.PENDING, 0, dClick, 5, 5);
			CDbRows.oAddAd(m_oDb, 3, true, CUserSponsoredAd.AD_STATUS.REJECTED, 0, dClick, 5, 5);
			CDbRows.oAddAd(m_oDb, 4, true, CUserSponsoredAd.AD_STATUS.APPROVED, 10, dClick, 5, 5);
			CDbRows.oAddAd(m_oDb, 5, true, CUserSponsoredAd.AD_STATUS.APPROVED, 9, dClick.AddDays(2), 5, 5);
			CDbRows.oAddAd(m_oDb, 6, true, CUserSponsoredAd.AD_STATUS.APPROVED, 0, dClick.AddDays(1), 0, 1);

			CdbUserSponsoredAds oAds = new CdbUserSponsoredAds();
			Assert.True(oAds.bLoadNextSponsoredAds(m_oDb, 5));
			Assert.Equal(2, oAds.nCount);
			Assert.Equal(6, ((UserSponsoredAdsRecord)oAds.oRecord(0)).iUserId);
			Assert.Equal(5, ((UserSponsoredAdsRecord)oAds.oRecord(1)).iUserId);
			Assert.True(oAds.bLoadNextSponsoredAds(m_oDb, 1));
			Assert.Equal(1, oAds.nCount);
		}

		[Fact]
		public void AClickIsCountedOnTheClickedUsersAdOnlyEvenFromAJoinedRecord()
		{
			UsersRecord oUser = CDbRows.oAddUser(m_oDb, "clicked", "c", 0, "1.1.1.1");
			CDbRows.oAddAd(m_oDb, oUser.iUserId, true, CUserSponsoredAd.AD_STATUS.APPROVED, 1, new DateTime(2008, 1, 1), 5, 5);
			CDbRows.oAddAd(m_oDb, oUser.iUserId + 1000, true, CUserSponsoredAd.AD_STATUS.APPROVED, 1, new DateTime(2008, 1, 1), 5, 5);

			CdbFullUserSponsoredAds oFull = new CdbFullUserSponsoredAds();
			Assert.True(oFull.bLoadByUserId(m_oDb, oUser.iUserId));
			new CdbUserSponsoredAdsRecord(oFull.oRecord(0)).IncrementClicks(m_oDb);

			CdbUserSponsoredAds oAds = new CdbUserSponsoredAds();
			Assert.True(oAds.bLoadUserSponsoredAdsByUserId(m_oDb, oUser.iUserId));
			Assert.Equal(2, ((UserSponsoredAdsRecord)oAds.oRecord(0)).iClicks);
			Assert.Equal("Ad of " + oUser.iUserId, ((UserSponsoredAdsRecord)oAds.oRecord(0)).sAdText);
			Assert.True(oAds.bLoadUserSponsoredAdsByUserId(m_oDb, oUser.iUserId + 1000));
			Assert.Equal(1, ((UserSponsoredAdsRecord)oAds.oRecord(0)).iClicks);
		}

		[Fact]
		public void OnlyUsersWithAnAdAreJoinedByLoginAndCountedByReferrer()
		{
			UsersRecord oWithAd = CDbRows.oAddUser(m_oDb, "withad", "w'q", 99, "1.1.1.1");
			CDbRows.oAddUser(m_oDb, "noad", "n", 99, "1.1.1.1");
			CDbRows.oAddAd(m_oDb, oWithAd.iUserId, true, CUserSponsoredAd.AD_STATUS.APPROVED, 0, new DateTime(2008, 1, 1), 1, 1);

			CdbFullUserSponsoredAds oFull = new CdbFullUserSponsoredAds();
			Assert.Equal(1, oFull.iLoadUserCountByReferrer(m_oDb, 99));
			Assert.True(oFull.bLoadUsersByUsernamePassword(m_oDb, "withad", "w'q"));
			Assert.Equal(oWithAd.iUserId, oFull.oRecord(0).oUsersRecord.iUserId);
			Assert.False(oFull.bLoadUsersByUsernamePassword(m_oDb, "noad", "n"));
			Assert.False(oFull.bLoadByUserId(m_oDb, oWithAd.iUserId + 1));
		}
	}
}
