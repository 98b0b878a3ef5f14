/*
 * Exposes the current search engine as one static string, passing reads and writes to a settings
 * object named "CurrentSearchEngine" and started with CSearchEngineNames.GOOGLE_SEARCH.
 */
using System.Windows.Forms;
using libSystem;
using mshtml;

namespace TalneBex
{
	/// <summary>
	/// search settings
	/// </summary>
	public static class CSearchSettings
	{
		#region private members

		private static CStringSettings m_sCurrentSearchEngine = new CStringSettings( "CurrentSearchEngine", CSearchEngineNames.GOOGLE_SEARCH );

		#endregion

		#region public properties

		public static string sCurrentSearchEngine { get { return m_sCurrentSearchEngine.Value; } set { m_sCurrentSearchEngine.Value = value; } }

		#endregion
	}
}
