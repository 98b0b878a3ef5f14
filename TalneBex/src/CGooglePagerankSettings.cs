/*
 * Exposes three persisted display settings as static read-write properties. Each property passes
 * straight through to a named settings object that is created once with its key and its default.
 */
using ObroVik.IE;

namespace TalneBex
{
	public static class CGooglePagerankSettings
	{
		private static CBooleanSettings m_bDisplayOnToolbar = new CBooleanSettings("DisplayGooglePagerankOnToolbar", true);
		private static CBooleanSettings m_bDisplayOnDom = new CBooleanSettings("DisplayGooglePagerankOnDom", true);
		/// <summary>
		/// The default equals COptionSettingFlags.ALWAYS, but the setter stores whatever string it
		/// is given.
		/// </summary>
		private static CStringSettings m_sDisplayOnDomOption = new CStringSettings("DisplayGooglePagerankOnDomOption", "Always");
		public static bool bDisplayOnToolbar
		{
			get { return m_bDisplayOnToolbar.Value; }
			set { m_bDisplayOnToolbar.Value = value; }
		}
		public static bool bDisplayOnDom
		{
			get { return m_bDisplayOnDom.Value; }
			set { m_bDisplayOnDom.Value = value; }
		}
		public static string sDisplayOnDomOption
		{
			get { return m_sDisplayOnDomOption.Value; }
			set { m_sDisplayOnDomOption.Value = value; }
		}
	}
}
