using System.Windows.Forms;
using libSystem;
using mshtml;

namespace TalneBex
{
	/// <summary>
	/// Search engine names
	/// </summary>
	public class CSearchEngineNames
	{
		/// <summary>
		/// These values are stored in settings, so renaming them breaks saved selections.
		/// </summary>
		public const string GOOGLE_SEARCH = "Google";
		public const string YAHOO_SEARCH = "Yahoo";
	}
}
