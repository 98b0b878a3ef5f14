using System;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class csUserTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public csUserTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("security_users");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		[Fact]
		public void AUserIsSavedFoundListedAndDestroyed()
		{
			csUser oUser = new csUser();
			oUser.Username = "ann@example.com";
			oUser.Email = "ann@example.com";
			oUser.Password = "secret";
			oUser.DataUpdate(m_oDb);
			Assert.True(oUser.UserId > 0);
			oUser.SecurityLevel = 5;
			oUser.ParentUserId = 3;
			oUser.DataUpdate(m_oDb);

			csUser oOther = new csUser();
			oOther.Email = "ben@example.com";
			oOther.DataUpdate(m_oDb);

			csUser oById = new csUser();
			oById.DataBind(m_oDb, oUser.UserId);
			Assert.Equal("ann@example.com", oById.Username);
			Assert.Equal("secret", oById.Password);
			Assert.Equal(5, oById.SecurityLevel);
			Assert.Equal(3, oById.ParentUserId);
			csUser oByName = new csUser();
			oByName.DataBind(m_oDb, "ann@example.com");
			Assert.Equal(oUser.UserId, oByName.UserId);
			csUser oByEmail = new csUser();
			oByEmail.DataBindByEmail(m_oDb, "ben@example.com");
			Assert.Equal(oOther.UserId, oByEmail.UserId);

			csUsers oUsers = new csUsers();
			oUsers.DataBindAll(m_oDb);
			Assert.Equal(2, oUsers.Count);

			oUser.DataDestroy(m_oDb);
			oUsers.Clear();
			oUsers.DataBindAll(m_oDb);
			Assert.Equal(1, oUsers.Count);
			Assert.Equal(oOther.UserId, oUsers[0].UserId);
		}

		[Fact]
		public void AnUnknownUserClearsTheRecordAndTheEmailIsTheUsername()
		{
			csUser oUser = new csUser();
			oUser.Username = "name";
			oUser.Email = "mail@example.com";
			oUser.DataUpdate(m_oDb);
			Assert.Equal("mail@example.com", oUser.Username);

			csUser oFound = new csUser();
			oFound.DataBind(m_oDb, "mail@example.com");
			Assert.Equal(oUser.UserId, oFound.UserId);
			oFound.DataBind(m_oDb, oUser.UserId + 1);
			Assert.Equal(0, oFound.UserId);
			Assert.Equal(string.Empty, oFound.Email);
			Assert.Equal(999, oFound.SecurityLevel);
			oFound.SecurityLevel = 1;
			oFound.DataBindByEmail(m_oDb, "none@example.com");
			Assert.Equal(999, oFound.SecurityLevel);
		}

		[Fact]
		public void BindingAUserClosesItsReader()
		{
			csUser oUser = new csUser();
			oUser.Email = "cal@example.com";
			oUser.DataUpdate(m_oDb);

			CReaderTrackingDb oDb = new CReaderTrackingDb();
			oDb.Connect();
			try
			{
				csUser oById = new csUser();
				oById.DataBind(oDb, oUser.UserId);
				Assert.Equal("cal@example.com", oById.Email);
				Assert.True(oDb.oLastReader.IsClosed);
			}
			finally
			{
				oDb.Disconnect();
			}
		}

		[Fact]
		public void QuotesInAUsersValuesAreKeptAndFindTheUser()
		{
			csUser oUser = new csUser();
			oUser.Email = "o'neil@example.com";
			oUser.Password = "p\"w'd";
			oUser.ParentUserId = 4;
			oUser.DataUpdate(m_oDb);

			csUser oById = new csUser();
			oById.DataBind(m_oDb, oUser.UserId);
			Assert.Equal("o'neil@example.com", oById.Email);
			Assert.Equal("p\"w'd", oById.Password);

			csUser oByName = new csUser();
			oByName.DataBind(m_oDb, "o'neil@example.com");
			Assert.Equal(oUser.UserId, oByName.UserId);
			csUser oByEmail = new csUser();
			oByEmail.DataBindByEmail(m_oDb, "o'neil@example.com");
			Assert.Equal(oUser.UserId, oByEmail.UserId);
			oByEmail.DataBindByEmail(m_oDb, "o'neil@example.com", 4);
			Assert.Equal(oUser.UserId, oByEmail.UserId);
		}
	}
}
