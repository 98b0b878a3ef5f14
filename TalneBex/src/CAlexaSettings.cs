
/*
 * Holds three Alexa display options as static properties. Each getter and setter passes straight
 * through to the Value of a settings object that is built once, when the type initializes, from a
 * name and a starting argument.
 */
namespace TalneBex
{
	/// <summary>
	/// Settings
	/// </summary>
	public static class CAlexaSettings
	{
		#region private members

		private static CBooleanSettings m_bDisplayOnToolbar = new CBooleanSettings( "DisplayAlexaDataOnToolbar", true );
		private static CBooleanSettings m_bDisplayOnDom = new CBooleanSettings( "DisplayAlexaDataOnDom", true );
		/// <summary>
		/// Kept as plain text rather than an enum, so any string can be assigned here.
		/// </summary>
		private static CStringSettings m_sDisplayOnDomOption = new CStringSettings( "DisplayAlexaDataOnDomOption", "Always" );

		#endregion

		#region public properties

		public static bool bDisplayOnToolbar { get { return m_bDisplayOnToolbar.Value; } set { m_bDisplayOnToolbar.Value = value; } }

		public static bool bDisplayOnDom { get { return m_bDisplayOnDom.Value; } set { m_bDisplayOnDom.Value = value; } }

		public static string sDisplayOnDomOption { get { return m_sDisplayOnDomOption.Value; } set { m_sDisplayOnDomOption.Value = value; } }

		#endregion

	}
}
