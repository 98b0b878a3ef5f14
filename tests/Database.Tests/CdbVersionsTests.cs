using System;
using DbCalvoLio;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class CdbVersionsTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public CdbVersionsTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("versions", "versions_epk");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		private void AddVersion(string a_sCode, int a_iDaysAgo, bool a_bPublished, bool a_bAutoUpdate)
		{
			VersionsRecord oVersion = new VersionsRecord();
			oVersion.Set(a_sCode, DateTime.Today.AddDays(-a_iDaysAgo), "http://dl.example/" + a_sCode, "c", a_bPublished, a_bAutoUpdate);
			oVersion.Insert(m_oDb);
			VersionsEpkRecord oEpk = new VersionsEpkRecord();
			oEpk.Set(a_sCode, DateTime.Today.AddDays(-a_iDaysAgo), "http://dl.example/" + a_sCode, "c", a_bPublished, a_bAutoUpdate);
			oEpk.Insert(m_oDb);
		}

		[Fact]
		public void TheLatestPublishedAndTheLatestAutoUpdateVersionAreFoundByReleaseDate()
		{
			AddVersion("1.0", 30, true, true);
			AddVersion("1.1", 20, true, false);
			AddVersion("0.9", 40, true, true);

			CdbVersions oVersions = new CdbVersions();
			Assert.True(oVersions.bLoadLasestPublishedVersion(m_oDb));
			Assert.Equal("1.1", oVersions.oRecord(0).sVersionCode);
			Assert.True(oVersions.bLoadLasestAutoupdateVersion(m_oDb));
			Assert.Equal("1.0", oVersions.oRecord(0).sVersionCode);

			CdbVersionsEpk oEpk = new CdbVersionsEpk();
			Assert.True(oEpk.bLoadLasestPublishedVersion(m_oDb));
			Assert.Equal("1.1", oEpk.oRecord(0).sVersionCode);
			Assert.True(oEpk.bLoadLasestAutoupdateVersion(m_oDb));
			Assert.Equal("1.0", oEpk.oRecord(0).sVersionCode);
			Assert.Equal(DateTime.Today.AddDays(-30), oEpk.oRecord(0).dReleaseDate);
		}

		[Fact]
		public void UnpublishedAndFutureVersionsAreSkippedAndTheHigherIdTakesATie()
		{
			AddVersion("today", 0, true, true);
			AddVersion("tie", 0, true, true);
			AddVersion("unpublished", 0, false, true);
			AddVersion("tomorrow", -1, true, true);

			CdbVersions oVersions = new CdbVersions();
			Assert.True(oVersions.bLoadLasestPublishedVersion(m_oDb));
			Assert.Equal("tie", oVersions.oRecord(0).sVersionCode);
			CdbVersionsEpk oEpk = new CdbVersionsEpk();
			Assert.True(oEpk.bLoadLasestAutoupdateVersion(m_oDb));
			Assert.Equal("tie", oEpk.oRecord(0).sVersionCode);
		}

		[Fact]
		public void TheLatestVersionIsTheLatestAutoUpdateOneAndNoneIsFalse()
		{
			CdbVersions oVersions = new CdbVersions();
			CdbVersionsEpk oEpk = new CdbVersionsEpk();
			Assert.False(oVersions.bLoadLastestVersion(m_oDb));
			Assert.False(oEpk.bLoadLastestVersion(m_oDb));

			AddVersion("auto", 10, true, true);
			AddVersion("manual", 5, true, false);
			Assert.True(oVersions.bLoadLastestVersion(m_oDb));
			Assert.Equal("auto", oVersions.oRecord(0).sVersionCode);
			Assert.True(oEpk.bLoadLastestVersion(m_oDb));
			Assert.Equal("auto", oEpk.oRecord(0).sVersionCode);
		}
	}
}
