/*
 * Exposes toolbar options as static properties. Each property passes its reads and writes straight
 * to a settings holder created with a key string and a default value, so the static fields are
 * created once per process and shared by every caller.
 */
using libSystem;

namespace TalneBex
{
	/// <summary>
	/// Settings
	/// </summary>
	public static class CToolbarSettings
	{
		#region private members

		private static CIntSettings m_iMaximumThreads = new CIntSettings( "MaximumThreads", 5 );
		private static CBooleanSettings m_bToolbarMasterSwitch = new CBooleanSettings( "ToolbarMasterSwitch", true );
		private static CBooleanSettings m_bToolbarDisplayOnDom = new CBooleanSettings( "ToolbarDisplayOnDom", true );
		/// <summary>
		/// The key string, not the property name, identifies this setting, and the two are spelled
		/// differently. Changing the key would point the property at a different named setting and
		/// leave the one stored under the old key unread.
		/// </summary>
		private static CStringSettings m_sLatestEditorsPicks = new CStringSettings( "LastestEditorsPicks", "" );
		private static CBooleanSettings m_bUpsellWasOffered = new CBooleanSettings( "UpsellWasOffered", false );

		#endregion

		#region public properties

		public static int iMaximumThreads { get { return m_iMaximumThreads.Value; } set { m_iMaximumThreads.Value = value; } }

		public static bool bToolbarMasterSwitch {
			get { return m_bToolbarMasterSwitch.Value; }
			set {
				m_bToolbarMasterSwitch.Value = value;
			}
		}

		public static bool bToolbarDisplayOnDom {
			get { return m_bToolbarDisplayOnDom.Value; }
			set {
				m_bToolbarDisplayOnDom.Value = value;
			}
		}

		public static string sLatestEditorsPicks { get { return m_sLatestEditorsPicks.Value; } set { m_sLatestEditorsPicks.Value = value; } }

		public static bool bUpsellWasOffered { get { return m_bUpsellWasOffered.Value; } set { m_bUpsellWasOffered.Value = value; } }

		#endregion

	}
}
