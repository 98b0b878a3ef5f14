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
		private string m_sData;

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
			// The sample data as a user's data file of their own, away from the stand-in's folder.
			m_sData = Path.Combine(Path.GetTempPath(), "IEHostTests-" + Guid.NewGuid().ToString("N") + ".xml");
			File.Copy(Path.Combine(sDir, "stubs", "Web", "sample-data.xml"), m_sData);
			m_oWeb.Start(0, m_sData);
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + m_oWeb.iPort);
			// The windows that the browser opens in processes of their own reach it as the start's do.
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + m_oWeb.iPort);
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
			Environment.SetEnvironmentVariable("http_proxy", null);
			m_oWeb.Stop();
			File.Delete(m_sData);
		}
	}
}
