/*
 * Wraps a results page and hands its document to a CGoogleSearchUnits list, which finds each
 * result item.
 */
using mshtml;

namespace TalneBex
{
	/// <summary>
	/// Google results
	/// </summary>
	public class CGoogleSearchResults : CDomSearchResults
	{
		#region public methods

		public CGoogleSearchResults( HTMLDocument a_oHtml )
			:
			base( a_oHtml )
		{
			m_oSearchUnits = new CGoogleSearchUnits( m_oHtmlDocument );
		}

		#endregion
	}
}
