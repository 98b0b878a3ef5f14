/*
 * Exposes the toolbar account settings as static properties. Each property forwards its get and
 * set to a private settings object built from a storage key and a default value. The backing
 * objects are static fields, created once when the class is initialized. The toolbar id's default
 * is a newly generated GUID string each time the class initializes. The password uses a separate
 * settings type from the plain strings.
 */
using System;

namespace TalneBex {
	public static class CAccountSettings {
		public static String sToolbarUsername {
			get { return m_sToolbarUsername.Value;  }
			set { m_sToolbarUsername.Value = value; }
		}
		public static String sToolbarPassword {
			get { return m_sToolbarPassword.Value;  }
			set { m_sToolbarPassword.Value = value; }
		}
		public static Boolean bEnableAdvancedFeatures {
			get { return m_bEnableAdvancedFeatures.Value;  }
			set { m_bEnableAdvancedFeatures.Value = value; }
		}
		public static String sToolbarId {
			get { return m_sToolbarId.Value;  }
			set { m_sToolbarId.Value = value; }
		}
		public static Boolean bDisplayOnToolbar {
			get { return m_bDisplayOnToolbar.Value; }
			set { m_bDisplayOnToolbar.Value = value; }
		}
		private static CBooleanSettings	m_bDisplayOnToolbar			= new CBooleanSettings("ToolbarAccountDisplayOnToolbar", false);
		private static CStringSettings	m_sToolbarId				= new CStringSettings("ToolbarId", Guid.NewGuid().ToString());
		private static CStringSettings	m_sToolbarUsername			= new CStringSettings("ToolbarAccountUsername", "");
		/// <summary>
		/// Default is an empty string, the same as the username.
		/// </summary>
		private static CPasswordSettings	m_sToolbarPassword			= new CPasswordSettings("ToolbarAccountPassword", "");
		/// <summary>
		/// Unlike the display flag above, this one defaults to true.
		/// </summary>
		private static CBooleanSettings	m_bEnableAdvancedFeatures	= new CBooleanSettings("ToolbarAccountEnableAdvancedFeatures", true);
	}
}
