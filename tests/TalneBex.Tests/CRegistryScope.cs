using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace TalneBex.Tests
{
	/// <summary>
	/// Empties HKCU\Software\TalneBex for one test and puts back what was there before when
	/// disposed, so a test starts from the settings' defaults and leaves nothing behind.
	/// </summary>
	public sealed class CRegistryScope : IDisposable
	{
		public const string KEY_PATH = @"Software\TalneBex";

		private Dictionary<string, object> m_oSaved = null;

		public CRegistryScope()
		{
			CNoNetwork.Ensure();
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(KEY_PATH))
			{
				if (oKey != null)
				{
					m_oSaved = new Dictionary<string, object>();
					foreach (string sName in oKey.GetValueNames())
						m_oSaved[sName] = oKey.GetValue(sName);
				}
			}
			Registry.CurrentUser.DeleteSubKeyTree(KEY_PATH, false);
		}

		/// <summary>The raw text stored under a name, null when nothing is stored.</summary>
		public static string sRaw(string a_sName)
		{
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(KEY_PATH))
				return oKey == null ? null : oKey.GetValue(a_sName) as string;
		}

		public static void SetRaw(string a_sName, string a_sValue)
		{
			// Through the same opening as the program's own, so both see one key.
			new libSystem.CAppData("TalneBex").SetValue(a_sName, a_sValue);
		}

		public void Dispose()
		{
			Registry.CurrentUser.DeleteSubKeyTree(KEY_PATH, false);
			if (m_oSaved == null)
				return;
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(KEY_PATH))
				foreach (KeyValuePair<string, object> oPair in m_oSaved)
					oKey.SetValue(oPair.Key, oPair.Value);
		}
	}
}
