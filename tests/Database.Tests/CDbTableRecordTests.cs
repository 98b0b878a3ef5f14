using System;
using DbCalvoLio;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class CDbTableRecordTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public CDbTableRecordTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("users", "user_sponsored_ads");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		private UsersRecord oLoadUser(int a_iUserId)
		{
			CdbUsers oUsers = new CdbUsers();
			return oUsers.bLoadUsersByUserId(m_oDb, a_iUserId) ? oUsers.oRecord(0) : null;
		}

		[Fact]
		public void RecordsAreAddedChangedAndDeletedAndANewRowsIdentityIsReadBack()
		{
			UsersRecord oFirst = CDbRows.oAddUser(m_oDb, "first", "pw1", 0, "1.1.1.1");
			UsersRecord oSecond = new UsersRecord();
			oSecond.SetUsername("second");
			oSecond.SetPassword("pw2");
			oSecond.Insert2(m_oDb);
			Assert.True(oFirst.iUserId > 0);
			Assert.True(oSecond.iUserId > oFirst.iUserId);

			oFirst.SetFirstName("Changed");
			oFirst.UpdateWhere(m_oDb, null);
			oSecond.SetPassword("pw2b");
			oSecond.UpdateWhere2(m_oDb, "[username]=@username");
			Assert.Equal("Changed", oLoadUser(oFirst.iUserId).sFirstName);
			Assert.Equal("first", oLoadUser(oFirst.iUserId).sUsername);
			Assert.Equal("pw2b", oLoadUser(oSecond.iUserId).sPassword);

			int iDeleted = oFirst.iUserId;
			oFirst.Delete(m_oDb);
			Assert.Null(oLoadUser(iDeleted));
			Assert.NotNull(oLoadUser(oSecond.iUserId));
		}

		[Fact]
		public void AnIdentityIsNeverWrittenAndCannotBeSetOnceReadUntilTheRecordIsDeleted()
		{
			UsersRecord oPreset = new UsersRecord();
			oPreset.SetUsername("preset");
			oPreset.SetUserId(77);
			Assert.Contains("identity field should have not been set", Assert.Throws<Exception>(() => oPreset.Insert(m_oDb)).Message);
			Assert.Contains("identity field should have not been set", Assert.Throws<Exception>(() => oPreset.Insert2(m_oDb)).Message);

			UsersRecord oUser = CDbRows.oAddUser(m_oDb, "kept", "k", 0, "1.1.1.1");
			Assert.Equal("Can't set an identity field", Assert.Throws<Exception>(() => oUser.SetUserId(1)).Message);
			UsersRecord oRead = oLoadUser(oUser.iUserId);
			Assert.Equal("Can't set an identity field", Assert.Throws<Exception>(() => oRead.SetUserId(1)).Message);

			oRead.Delete(m_oDb);
			Assert.Equal(string.Empty, oRead.sUsername);
			oRead.SetUserId(5);
			Assert.Equal(5, oRead.iUserId);
		}

		[Fact]
		public void ARecordWithNoValueIsNotInserted()
		{
			Assert.Contains("All fields are null", Assert.Throws<Exception>(() => new UsersRecord().Insert(m_oDb)).Message);
			Assert.Contains("All fields are null", Assert.Throws<Exception>(() => new UsersRecord().Insert2(m_oDb)).Message);
		}

		[Fact]
		public void UpdateWhereWritesAnEmptyFieldAsNullWhileUpdateWhere2LeavesTheColumn()
		{
			UsersRecord oUser = CDbRows.oAddUser(m_oDb, "nulls", "n", 0, "1.1.1.1");
			UsersRecord oRead = oLoadUser(oUser.iUserId);
			oRead.SetLastName(null);
			oRead.SetFirstName("Two");
			oRead.UpdateWhere2(m_oDb, null);
			Assert.Equal("Last", oLoadUser(oUser.iUserId).sLastName);
			Assert.Equal("Two", oLoadUser(oUser.iUserId).sFirstName);

			oRead.UpdateWhere(m_oDb, string.Empty);
			Assert.Equal(DBNull.Value, oLoadUser(oUser.iUserId).oField(CDbDef.oDef.t_Users.f_LastName));
			Assert.Equal("nulls", oLoadUser(oUser.iUserId).sUsername);
		}

		[Fact]
		public void WithoutAnIdentityValueOrFieldARecordIsNeitherUpdatedByIdentityNorDeleted()
		{
			UsersRecord oNoId = new UsersRecord();
			oNoId.SetUsername("x");
			Assert.Contains("[user_id] should not be null", Assert.Throws<Exception>(() => oNoId.Update(m_oDb)).Message);
			Assert.Contains("[user_id] should not be null", Assert.Throws<Exception>(() => oNoId.Update2(m_oDb)).Message);

			UserSponsoredAdsRecord oAd = CDbRows.oAddAd(m_oDb, 1, true, CUserSponsoredAd.AD_STATUS.APPROVED, 0, new DateTime(2008, 1, 1), 1, 1);
			Assert.Contains("does'nt have identity field", Assert.Throws<Exception>(() => oAd.Update(m_oDb)).Message);
			Assert.Contains("does'nt have identity field", Assert.Throws<Exception>(() => oAd.Update2(m_oDb)).Message);
			Assert.Contains("no identity field exist", Assert.Throws<Exception>(() => oAd.Delete(m_oDb)).Message);
		}
	}
}
