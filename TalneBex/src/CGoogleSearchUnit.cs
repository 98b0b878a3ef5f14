using System;
using System.Windows.Forms;
using System.IO;
using libSystem;
using mshtml;

namespace TalneBex
{
	/// <summary>
	/// Base class
	/// </summary>
	public class CGoogleSearchUnit : CDomSearchUnit
	{
		#region public methods

		public CGoogleSearchUnit(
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
				// <H3 class=r>
				IHTMLElementCollection oCollection = null;
				// The first h3 is taken as the title, and the first anchor is taken as the target.
				// If either is missing, the cast or the href access throws, and the exception is
				// drained.
				oCollection = ((IHTMLElement2)oElement).getElementsByTagName( "h3" );

				m_oTitle = (IHTMLElement)oCollection.item( 0, 0 );

				// the actual link
				oCollection = ((IHTMLElement2)oElement).getElementsByTagName( "a" );

				IHTMLAnchorElement oA = (IHTMLAnchorElement)oCollection.item( 0, 0 );	// the 'title'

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
