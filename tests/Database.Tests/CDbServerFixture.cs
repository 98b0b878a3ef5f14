using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;
using libSystem;
using SqlServer;

namespace Database.Tests
{
	/// <summary>
	/// stubs/SqlServer started once for all the database tests, on the port that the test
	/// assembly's App.config (DB_server) names, with 004's schema run through it.
	/// </summary>
	public class CDbServerFixture : IDisposable
	{
		private CSqlServer m_oServer = null;

		public CDbServerFixture()
		{
			// The version queries write today's date with ToShortDateString(), which SQL Server
			// reads as m/d/yyyy.
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			string sServer = ConfigurationManager.AppSettings["DB_server"];
			int iPort = int.Parse(sServer.Substring(sServer.IndexOf(',') + 1));
			string sSchema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "DbCalvoLio.sql");

			m_oServer = new CSqlServer(null);
			m_oServer.RunScriptFile(sSchema);
			m_oServer.Start(iPort);
		}

		/// <summary>
		/// A csDatabase connected through the app settings, with the given tables emptied.
		/// </summary>
		public csDatabase oConnect(params string[] a_saTablesToEmpty)
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			csDatabase oDb = new csDatabase();
			oDb.Connect();
			foreach (string sTable in a_saTablesToEmpty)
				oDb.Command("DELETE FROM [" + sTable + "]");
			return oDb;
		}

		public void Dispose()
		{
			m_oServer.Stop();
		}
	}
}
