using System;
using System.Configuration;
using System.Data.SqlClient;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class csDatabaseLogTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public csDatabaseLogTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("_admin_connections");
			// the row that the service's setup would insert
			SqlCommand oInsert = new SqlCommand("INSERT INTO [_admin_connections] ([connect], [disconnect]) VALUES (@connect, @disconnect)");
			oInsert.Parameters.AddWithValue("@connect", 0);
			oInsert.Parameters.AddWithValue("@disconnect", 0);
			m_oDb.Command(oInsert);
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		[Fact]
		public void ConnectionsAndDisconnectionsAreCounted()
		{
			csDatabaseLog oLog = new csDatabaseLog();
			oLog.Connect();
			Assert.True(oLog.IsConnected);
			oLog.LogConnect();
			oLog.LogConnect();
			oLog.LogDisconnect();
			oLog.Disconnect();

			SqlDataReader oReader = m_oDb.DataReader("SELECT [connect], [disconnect] FROM [_admin_connections]");
			Assert.True(oReader.Read());
			Assert.Equal(2, oReader.GetInt32(0));
			Assert.Equal(1, oReader.GetInt32(1));
		}

		private class CServerDatabase : csDatabase
		{
			public CServerDatabase() : base(ConfigurationManager.AppSettings["DB_server"], ConfigurationManager.AppSettings["DB_uid"], ConfigurationManager.AppSettings["DB_pwd"]) { }
		}

		[Fact]
		public void ADatabaseOfServerUidAndPasswordConnectsAsTheLogDoes()
		{
			csDatabase oDb = new CServerDatabase();
			oDb.Connect();
			Assert.True(oDb.IsConnected);
			SqlDataReader oReader = oDb.DataReader("SELECT [connect] FROM [_admin_connections]");
			Assert.True(oReader.Read());
			oDb.Disconnect();
		}
	}
}
