
/*
 * Exposes the Yahoo inlinks display options as static properties. Each reads and writes straight
 * through a settings holder created with a key string and a default.
 */
namespace TalneBex
{
	/// <summary>
	/// Settings
	/// </summary>
	public static class CYahooInlinksSettings
	{
		#region private members

		private static CBooleanSettings m_bDisplayOnToolbar = new CBooleanSettings( "DisplayYahooInlinksOnToolbar", true );
		private static CBooleanSettings m_bDisplayOnDom = new CBooleanSettings( "DisplayYahooInlinksOnDom", true );
		/// <summary>
		/// Any string can be assigned to this option; the accepted values are not checked here.
		/// </summary>
		private static CStringSettings m_sDisplayOnDomOption = new CStringSettings( "DisplayYahooInlinksOnDomOption", "Always" );


		#endregion

		#region public properties

		public static bool bDisplayOnToolbar { get { return m_bDisplayOnToolbar.Value; } set { m_bDisplayOnToolbar.Value = value; } }

		public static bool bDisplayOnDom { get { return m_bDisplayOnDom.Value; } set { m_bDisplayOnDom.Value = value; } }

		public static string sDisplayOnDomOption { get { return m_sDisplayOnDomOption.Value; } set { m_sDisplayOnDomOption.Value = value; } }

		#endregion

	}
}
