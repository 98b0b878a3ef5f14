using System;
using Microsoft.Win32;

namespace ObroVik.IE
{
	public class OBDELIXRegistry : IDisposable
	{
		private RegistryKey m_oKey;
		private bool m_bRoot;

		private OBDELIXRegistry(RegistryKey oKey, bool bRoot)
		{
			m_oKey = oKey;
			m_bRoot = bRoot;
		}

		public static OBDELIXRegistry ClassesRoot
		{
			get { return new OBDELIXRegistry(Registry.ClassesRoot, true); }
		}

		public static OBDELIXRegistry LocalMachine
		{
			get { return new OBDELIXRegistry(Registry.LocalMachine, true); }
		}

		public static OBDELIXRegistry CurrentUser
		{
			get { return new OBDELIXRegistry(Registry.CurrentUser, true); }
		}

		public RegistryKey CurrentKey
		{
			get { return m_oKey; }
		}

		public OBDELIXRegistry OpenKey(string sName, bool bWritable)
		{
			RegistryKey oKey = null;
			if (m_oKey != null)
			{
				try
				{
					oKey = m_oKey.OpenSubKey(sName, bWritable);
				}
				catch
				{
				}
			}
			return new OBDELIXRegistry(oKey, false);
		}

		public OBDELIXRegistry CreateKey(string sName)
		{
			RegistryKey oKey = null;
			if (m_oKey != null)
			{
				try
				{
					oKey = m_oKey.CreateSubKey(sName);
				}
				catch
				{
				}
			}
			return new OBDELIXRegistry(oKey, false);
		}

		public static OBDELIXRegistry OpenSubKey(OBDELIXRegistry oParent, string sName, bool bWritable)
		{
			if (oParent == null)
				return new OBDELIXRegistry(null, false);
			return oParent.OpenKey(sName, bWritable);
		}

		public static OBDELIXRegistry CreateSubKey(OBDELIXRegistry oParent, string sName)
		{
			if (oParent == null)
				return new OBDELIXRegistry(null, false);
			return oParent.CreateKey(sName);
		}

		public void Dispose()
		{
			if (m_oKey != null && !m_bRoot)
				m_oKey.Close();
			m_oKey = null;
		}
	}
}
