using System;
using System.Data.SqlClient;
using DbCalvoLio;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class CHtmlDbTableTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public CHtmlDbTableTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("versions");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		private void AddVersion(string a_sCode, bool a_bPublished, string a_sComments)
		{
			VersionsRecord oVersion = new VersionsRecord();
			oVersion.Set(a_sCode, new DateTime(2008, 3, 4), "http://dl.example/" + a_sCode, a_sComments, a_bPublished, false);
			oVersion.Insert(m_oDb);
		}

		[Fact]
		public void ARecordsetIsRenderedAsAnHtmlTable()
		{
			AddVersion("2.0", true, "big release");
			AddVersion("1.0", false, "first");

			CHtmlDbTable oTable = new CHtmlDbTable(CDbDef.oDef.t_Versions);
			oTable.SetTableColumns();
			oTable.SetDataWhere(m_oDb, null, "version_code");
			Assert.Equal(2, oTable.nRows());
			Assert.Equal("1.0", oTable.sFieldValue(0, 1));
			Assert.Equal("No", oTable.sFieldValue(0, 5));
			Assert.Equal("big&nbsp;release", oTable.sFieldValue(1, 4));
			Assert.Equal("03/04/2008", oTable.sFieldValue(1, 2));

			string sHtml = oTable.sHtmlTable();
			Assert.Contains("Version Code", sHtml);
			Assert.Contains("big&nbsp;release", sHtml);
			Assert.True(sHtml.IndexOf(">1.0<") < sHtml.IndexOf(">2.0<"));
		}

		[Fact]
		public void HeadingsComeFromNamesWithoutTitlesAndDatabaseColumnsFollowEarlierOnes()
		{
			m_oDb.Command("DELETE FROM [messages]");
			SqlCommand oInsert = new SqlCommand("INSERT INTO [messages] ([link], [message]) VALUES (@link, @message)");
			oInsert.Parameters.AddWithValue("@link", "http://a.example/");
			oInsert.Parameters.AddWithValue("@message", "Grüße");
			m_oDb.Command(oInsert);
			CUntitledMessages oMessages = new CUntitledMessages();

			CHtmlDbTable oTable = new CHtmlDbTable(oMessages);
			oTable.AddColumn("Mine", CHtmlTable.EAlign.e_Left);
			oTable.SetTableColumns();
			oTable.SetData(m_oDb, "SELECT * FROM messages");
			string sHtml = oTable.sHtmlTable();
			Assert.Contains(">Msg Id<", sHtml);
			Assert.Contains(">Release Time<", sHtml);
			oTable.ShowOnly(oMessages.f_Link);
			Assert.Equal(string.Empty, oTable.sFieldValue(0, 0));
			Assert.Equal(string.Empty, oTable.sFieldValue(0, 2));
			Assert.Equal("http://a.example/", oTable.sFieldValue(0, 3));
			// An NVarChar field is text, shown as it is.
			Assert.Equal("Grüße", oTable.sFieldValue(0, 4));
			Assert.False(oTable.bColumnVisible(2));
			Assert.True(oTable.bColumnVisible(3));
			Assert.Throws<Exception>(() => oTable.ShowOnly(CDbDef.oDef.t_Versions.f_VersionCode));
		}
	}
}
