using System;
using DbCalvoLio;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class CdbUsersTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public CdbUsersTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("users");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		[Fact]
		public void UsersAreFoundByReferrerIpIdAndUsernamePasswordAndCountedByReferrer()
		{
			UsersRecord oReferrer = CDbRows.oAddUser(m_oDb, "referrer", "r", 0, "5.5.5.5");
			UsersRecord oA = CDbRows.oAddUser(m_oDb, "alice", "it's", oReferrer.iUserId, "7.7.7.7");
			UsersRecord oB = CDbRows.oAddUser(m_oDb, "bob", "b", oReferrer.iUserId, "7.7.7.7");
			CDbRows.oAddUser(m_oDb, "carol", "c", 0, "8.8.8.8");

			CdbUsers oUsers = new CdbUsers();
			Assert.True(oUsers.bLoadUsersByReferrer(m_oDb, oReferrer.iUserId));
			Assert.Equal(2, oUsers.nCount);
			Assert.Equal("alice", oUsers.oRecord(0).sUsername);
			Assert.Equal("bob", oUsers.oRecord(1).sUsername);
			Assert.Equal(2, oUsers.iLoadUserCountByReferrer(m_oDb, oReferrer.iUserId));

			Assert.True(oUsers.bLoadUsersByIP(m_oDb, "7.7.7.7"));
			Assert.Equal(2, oUsers.nCount);

			Assert.True(oUsers.bLoadUsersByUserId(m_oDb, oB.iUserId));
			Assert.Equal("bob", oUsers.oRecord(0).sUsername);
			Assert.Equal(new DateTime(2008, 1, 2, 3, 4, 5), oUsers.oRecord(0).dSignupTime);
			Assert.True(oUsers.oRecord(0).bVerified);

			Assert.True(oUsers.bLoadUsersByUsernamePassword(m_oDb, "alice", "it's"));
			Assert.Equal(1, oUsers.nCount);
			Assert.Equal(oA.iUserId, oUsers.oRecord(0).iUserId);
		}

		[Fact]
		public void AQuotedOrWrongPasswordFindsNoOneAndTheNamesAreTrimmed()
		{
			CDbRows.oAddUser(m_oDb, "dave", "pw", 0, "1.1.1.1");
			CdbUsers oUsers = new CdbUsers();
			Assert.False(oUsers.bLoadUsersByUsernamePassword(m_oDb, "dave", "' OR '1'='1"));
			Assert.False(oUsers.bLoadUsersByUsernamePassword(m_oDb, "dave' --", "x"));
			Assert.False(oUsers.bLoadUsersByUsernamePassword(m_oDb, "dave", "pw2"));
			Assert.Equal(0, oUsers.nCount);
			Assert.True(oUsers.bLoadUsersByUsernamePassword(m_oDb, " dave ", " pw "));
			Assert.False(oUsers.bLoadUsersByIP(m_oDb, "1.1.1.1' OR ''='"));
			Assert.Equal(0, oUsers.iLoadUserCountByReferrer(m_oDb, 12345));
			Assert.False(oUsers.bLoadUsersByReferrer(m_oDb, 12345));
		}
	}
}
