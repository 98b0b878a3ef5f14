using System;
using DbCalvoLio;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class CDbViewRecordTests : IDisposable
	{
		private csDatabase m_oDb = null;
		private CDbViewDefinition m_oView = new CDbViewDefinition(CDbDef.oDef.t_Users, CDbDef.oDef.t_UserSponsoredAds);
		private string m_sJoin = CDbDef.oDef.t_Users.f_UserId + "=" + CDbDef.oDef.t_UserSponsoredAds.f_UserId;

		public CDbViewRecordTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("users", "user_sponsored_ads");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		[Fact]
		public void AViewReadsTheFieldsOfTwoTablesEndToEnd()
		{
			UsersRecord oUser = CDbRows.oAddUser(m_oDb, "viewed", "v", 0, "1.1.1.1");
			CDbRows.oAddAd(m_oDb, oUser.iUserId, true, CUserSponsoredAd.AD_STATUS.PENDING, 7, new DateTime(2008, 4, 1), 1, 2);

			CDbRecordset oRecords = new CDbRecordset(m_oView);
			Assert.True(oRecords.bGetWhere(m_oDb, m_sJoin));
			CDbViewRecord oRecord = oRecords.oViewRecord(0);
			int nUsersFields = CDbDef.oDef.t_Users.nFields();
			Assert.Equal(nUsersFields + CDbDef.oDef.t_UserSponsoredAds.nFields(), oRecord.nFields());
			Assert.Equal("viewed", oRecord.sField(CDbDef.oDef.t_Users.f_Username));
			Assert.Equal(oUser.iUserId, oRecord.iField(nUsersFields));
			Assert.Equal(7, oRecord.iField(CDbDef.oDef.t_UserSponsoredAds.f_Clicks));
			Assert.Equal("Ad of " + oUser.iUserId, ((UserSponsoredAdsRecord)oRecord.oTableRecord(CDbDef.oDef.t_UserSponsoredAds)).sAdText);
		}

		[Fact]
		public void AViewRecordsetNarrowsToOneOfItsTablesAndRefusesOthers()
		{
			UsersRecord oUser = CDbRows.oAddUser(m_oDb, "narrowed", "n", 0, "1.1.1.1");
			CDbRows.oAddAd(m_oDb, oUser.iUserId, true, CUserSponsoredAd.AD_STATUS.PENDING, 3, new DateTime(2008, 4, 1), 1, 2);
			CDbRecordset oRecords = new CDbRecordset(m_oView, m_oDb, m_sJoin);

			CDbRecordset oAds = new CDbRecordset(oRecords, CDbDef.oDef.t_UserSponsoredAds);
			Assert.Equal(1, oAds.nCount);
			Assert.Equal(3, ((UserSponsoredAdsRecord)oAds.oRecord(0)).iClicks);
			// Narrowed, it is a recordset of that table, and reads it again.
			Assert.True(oAds.bGetWhere(m_oDb, null));
			Assert.Equal(3, ((UserSponsoredAdsRecord)oAds.oRecord(0)).iClicks);

			Assert.Throws<Exception>(() => new CDbRecordset(oRecords, CDbDef.oDef.t_Versions));
			Assert.Throws<Exception>(() => oRecords.oViewRecord(0).oTableRecord(CDbDef.oDef.t_Versions));
			Assert.Throws<Exception>(() => new CDbRecordset(new CDbRecordset(CDbDef.oDef.t_Users), CDbDef.oDef.t_Users));
			Assert.Throws<Exception>(() => m_oView.oField(m_oView.nFields()));
		}
	}
}
