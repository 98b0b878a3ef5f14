/*
 * Keeps per-application string settings under a subkey of the current user's Software registry
 * key. The subkey is created on first use. GetValue writes a placeholder for any missing name, and
 * CAppDataCrypto passes values through a DES helper with a fixed key.
 */
using Microsoft.Win32;

namespace libSystem
{
	public class CAppData
	{
		public const string NOT_INITIALIZED = "{NOT_INITIALIZED}";
		private string m_sAppName=string.Empty;
		private RegistryKey m_oRegistryKey=null;

		public CAppData(string a_sAppName)
		{
			m_sAppName = a_sAppName;

			// Both keys are opened writable so SetValue can store values. An existing application
			// subkey is reused; otherwise it is created.
			RegistryKey l_oSoftwareKey	= Registry.CurrentUser.OpenSubKey(@"Software", true);
			m_oRegistryKey				= l_oSoftwareKey.OpenSubKey(m_sAppName, true);
			if(m_oRegistryKey==null)
				m_oRegistryKey=l_oSoftwareKey.CreateSubKey(m_sAppName);
		}

		public virtual void SetValue(string a_sName, string a_sValue)
		{
			m_oRegistryKey.SetValue(a_sName, a_sValue);
		}

		public virtual string GetValue(string a_sName)
		{
			string l_sValue = (string)m_oRegistryKey.GetValue(a_sName);
			if(l_sValue==null)
			{
				l_sValue = NOT_INITIALIZED;
				SetValue(a_sName, l_sValue);
			}
			return l_sValue;
		}

	}

	public class CAppDataCrypto : CAppData
	{
		CCryptoDES m_oCrypto = new CCryptoDES();
		private string m_sKey=string.Empty;

		public CAppDataCrypto(string a_sAppName, string a_sKey) : base(a_sAppName)
		{
			m_sKey = a_sKey;
		}

		public override void SetValue(string a_sName, string a_sValue)
		{
			string l_sValue = m_oCrypto.EncryptData(m_sKey, a_sValue);
			base.SetValue(a_sName, l_sValue);
		}

		public override string GetValue(string a_sName)
		{
			// base.GetValue calls SetValue virtually, so a missing name is stored through this
			// class's encrypting override.
			string l_sValue = base.GetValue(a_sName);
			return m_oCrypto.DecryptData(m_sKey, l_sValue);
		}
	}
}
