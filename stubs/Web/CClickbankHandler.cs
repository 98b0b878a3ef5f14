// Stands in for: ClickBank's hop links (AFFILIATE.VENDOR.hop.clickbank.net), which the affiliate
// ads and the upsell link lead to: a known product (the data's products, by id = VENDOR) sends
// the browser on to its page with the affiliate in the hop parameter.
using System;
using System.Web;
using System.Xml;

namespace StubWeb
{
	public class CClickbankHandler : IHostHandler
	{
		private CWebData m_oData = null;

		public CClickbankHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost ) { return a_sHost.EndsWith( ".hop.clickbank.net" ); }

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			string[] saLabels = a_oRequest.sHost.Substring( 0, a_oRequest.sHost.Length - ".hop.clickbank.net".Length ).Split( '.' );
			if( saLabels.Length != 2 ) return null;
			foreach( XmlElement oProduct in m_oData.oaElements( "/web/products/product" ) )
			{
				if( !string.Equals( CWebData.sAttr( oProduct, "id", "" ), saLabels[1], StringComparison.OrdinalIgnoreCase ) ) continue;
				string sLink = CWebData.sAttr( oProduct, "link", "" );
				return CHttpResponse.oRedirect( sLink + ( sLink.Contains( "?" ) ? "&" : "?" ) + "hop=" + HttpUtility.UrlEncode( saLabels[0] ) );
			}
			return CHttpResponse.oNotFound( "ClickBank has no product " + saLabels[1] );
		}
	}
}
