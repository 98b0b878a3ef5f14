using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.Win32;
using TalneBex;

namespace IEHost.Tests
{
	/// <summary>
	/// The internet's stand-in as the proxy, the program installed as its installer would, and a
	/// signed-in account (the account gate stays: the sample data's demo account passes it).
	/// </summary>
	public class CHostFixture : IDisposable
	{
		private StubWeb.CWebServer m_oWeb = new StubWeb.CWebServer();
		private const string KEY_PATH = @"Software\TalneBex";
		private Dictionary<string, object> m_oSaved = new Dictionary<string, object>();

		/// <summary>The internet's stand-in of the run: what clients stored with it is in oWeb.oData.</summary>
		public StubWeb.CWebServer oWeb
		{
			get { return m_oWeb; }
		}

		public CHostFixture()
		{
			// The program's settings as it is installed: a test run that crashed may have left its
			// own behind. What was there is put back afterwards.
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(KEY_PATH))
				if (oKey != null)
					foreach (string sName in oKey.GetValueNames())
						m_oSaved[sName] = oKey.GetValue(sName);
			Registry.CurrentUser.DeleteSubKeyTree(KEY_PATH, false);
			// The toolbar opens the program's settings store when it is made.
			new IEToolbar().Dispose();
			string sDir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(sDir, "stubs", "Web", "sample-data.xml")))
				sDir = Path.GetDirectoryName(sDir);
			m_oWeb.Start(0, Path.Combine(sDir, "stubs", "Web", "sample-data.xml"));
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + m_oWeb.iPort);
			CAccountSettings.sToolbarUsername = "demo@calvolio.example";
			CAccountSettings.sToolbarPassword = "demo123";
			CToolbarSettings.bUpsellWasOffered = true;
			CComRegistry.Register(typeof(IxtaRen.IEModule).Assembly);
		}

		public void Dispose()
		{
			Registry.CurrentUser.DeleteSubKeyTree(KEY_PATH, false);
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(KEY_PATH))
				foreach (KeyValuePair<string, object> oPair in m_oSaved)
					oKey.SetValue(oPair.Key, oPair.Value);
			WebRequest.DefaultWebProxy = null;
			m_oWeb.Stop();
		}
	}
}
