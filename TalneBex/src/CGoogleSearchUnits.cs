using libSystem;
using mshtml;

namespace TalneBex
{
	/// <summary>
	/// Google results
	/// </summary>
	public class CGoogleSearchUnits : CDomSearchUnits
	{
		#region public methods

		public CGoogleSearchUnits( HTMLDocument a_oHtml )
			:
			base( a_oHtml )
		{
		}

		protected override void Parse()
		{
			// istantiate
			IHTMLElementCollection oCollection = ((IHTMLDocument2)m_oHtmlDocument).all;

			// loop
			int iId = 0;
			for( int i = 0; i < oCollection.length; i++ )
			{
				// tagName is compared in both cases because MSHTML may report it in upper case.
				IHTMLElement oItem = (IHTMLElement)oCollection.item( i, i );

				// go
				if( oItem.tagName == "li" ||
					oItem.tagName == "LI" )
				{
					//
					// search units are <li> tags
					// and of class "g"
					//
					IHTMLElement oLi = oItem;
					// Only an exact className of "g" matches. An element with several classes such
					// as "g x" is skipped.
					if( oLi.className == "g" )
					{
						// we have a search result
						iId++;

						// construct results
						CGoogleSearchUnit oUnit = new CGoogleSearchUnit( oLi, iId );
						m_oUnits.Add( oUnit );
					}
				}

			}

		}

		#endregion
	}

}
