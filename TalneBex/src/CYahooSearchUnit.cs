using System;
using libSystem;
using mshtml;

namespace TalneBex
{
	/// <summary>
	/// A Yahoo search result: a &lt;div class="res"&gt; whose first h3 is the title and whose
	/// first anchor is the target.
	/// </summary>
	public class CYahooSearchUnit : CDomSearchUnit
	{
		#region public methods

		public CYahooSearchUnit(
			IHTMLElement a_oElement,
			int a_iId )
			:
			base(
			a_oElement,
			a_iId )
		{
		}

		protected override void Parse()
		{
			try
			{
				// <h3><a href="...">title</a></h3>
				IHTMLElementCollection oCollection = ((IHTMLElement2)oElement).getElementsByTagName( "h3" );

				m_oTitle = (IHTMLElement)oCollection.item( 0, 0 );

				// the actual link
				oCollection = ((IHTMLElement2)oElement).getElementsByTagName( "a" );

				IHTMLAnchorElement oA = (IHTMLAnchorElement)oCollection.item( 0, 0 );

				m_oTargetUrl = CUriFactory.Create( oA.href );

				// create keywords data
				m_oSearchUnitEPT = new CSearchUnitEPT( iId, m_oTargetUrl.AbsoluteUri );

				// and let the base class to the rest
				UpdateEPT( m_oSearchUnitEPT );
			}
			catch( Exception oException )
			{
				CExceptionsDrain.OnException( oException );
			}
		}

		#endregion
	}
}
