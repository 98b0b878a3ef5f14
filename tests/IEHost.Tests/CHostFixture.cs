using System;
using System.IO;
using System.Net;
using TalneBex;

namespace IEHost.Tests
{
	/// <summary>
	/// The internet's stand-in as the proxy, the program installed as its installer would, and a
	/// signed-in account (the account gate stays: the sample data's demo account passes it). The
	/// settings the tests change are put back afterwards.
	/// </summary>
	public class CHostFixture : IDisposable
	{
		private StubWeb.CWebServer m_oWeb = new StubWeb.CWebServer();
		private string m_sUsername;
		private string m_sPassword;
		private bool m_bUpsellWasOffered;
		private string m_sEngine;
		private bool m_bMasterSwitch;

		/// <summary>The internet's stand-in of the run: what clients stored with it is in oWeb.oData.</summary>
		public StubWeb.CWebServer oWeb
		{
			get { return m_oWeb; }
		}

		public CHostFixture()
		{
			// The toolbar opens the program's settings store when it is made.
			new IEToolbar().Dispose();
			m_sUsername = CAccountSettings.sToolbarUsername;
			m_sPassword = CAccountSettings.sToolbarPassword;
			m_bUpsellWasOffered = CToolbarSettings.bUpsellWasOffered;
			m_sEngine = CSearchSettings.sCurrentSearchEngine;
			m_bMasterSwitch = CToolbarSettings.bToolbarMasterSwitch;
			string sDir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(sDir, "stubs", "Web", "sample-data.xml")))
				sDir = Path.GetDirectoryName(sDir);
			m_oWeb.Start(0, Path.Combine(sDir, "stubs", "Web", "sample-data.xml"));
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + m_oWeb.iPort);
			// As at the start (stubs/IEHost/Program.cs): the hosts share the proxy's connections.
			ServicePointManager.DefaultConnectionLimit = 100;
			CAccountSettings.sToolbarUsername = "demo@calvolio.example";
			CAccountSettings.sToolbarPassword = "demo123";
			CToolbarSettings.bUpsellWasOffered = true;
			CComRegistry.Register(typeof(IxtaRen.IEModule).Assembly);
		}

		public void Dispose()
		{
			CAccountSettings.sToolbarUsername = m_sUsername;
			CAccountSettings.sToolbarPassword = m_sPassword;
			CToolbarSettings.bUpsellWasOffered = m_bUpsellWasOffered;
			CSearchSettings.sCurrentSearchEngine = m_sEngine;
			CToolbarSettings.bToolbarMasterSwitch = m_bMasterSwitch;
			WebRequest.DefaultWebProxy = null;
			m_oWeb.Stop();
		}
	}
}
