// Stands in for: Yahoo. search.yahooapis.com/SiteExplorerService/V1/inlinkData (the inlink count
// that CYahooInlinksPlugin reads from ResultSet totalResultsAvailable), search.yahoo.com/search
// (the results page that the toolbar annotates, div class "res", and the linkdomain: page of the
// inlinks form) and rds.yahoo.com (the redirect that the results page's "Next" link goes through).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using System.Xml;

namespace StubWeb
{
	public class CYahooHandler : IHostHandler
	{
		private CWebData m_oData = null;
		private CSearchIndex m_oIndex = null;

		public CYahooHandler( CWebData a_oData )
		{
			m_oData = a_oData;
			m_oIndex = new CSearchIndex( a_oData );
		}

		public bool bHandles( string a_sHost )
		{
			return a_sHost == "search.yahooapis.com" || a_sHost == "search.yahoo.com" || a_sHost.StartsWith( "rds.yahoo." );
		}

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			if( a_oRequest.sHost == "search.yahooapis.com" && a_oRequest.sPath == "/SiteExplorerService/V1/inlinkData" ) return oInlinkData( a_oRequest );
			if( a_oRequest.sHost == "search.yahoo.com" && a_oRequest.sPath == "/search" ) return oResultsPage( a_oRequest );
			if( a_oRequest.sHost.StartsWith( "rds.yahoo." ) )
			{
				string sTarget = a_oRequest.sPath + ( a_oRequest.sRawQuery.Length > 0 ? "?" + a_oRequest.sRawQuery : "" );
				int iStars = sTarget.IndexOf( "**" );
				if( iStars < 0 ) return null;
				string sLocation = sTarget.Substring( iStars + 2 );
				if( sLocation.StartsWith( "http%3", StringComparison.OrdinalIgnoreCase ) ) sLocation = HttpUtility.UrlDecode( sLocation );
				return CHttpResponse.oRedirect( sLocation );
			}
			return null;
		}

		/// <summary>
		/// Inlinks of the query: of the whole site for "http://host", of the page for
		/// "http://host/path"; omit_inlinks=domain leaves out links from the site itself.
		/// </summary>
		private CHttpResponse oInlinkData( CHttpRequest a_oRequest )
		{
			string sQuery = ( a_oRequest.oQuery["query"] ?? "" ).Trim();
			if( sQuery.Length == 0 )
				return CHttpResponse.oXml( "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Error xmlns=\"urn:yahoo:api\">The following errors were detected:<Message>invalid value: query</Message></Error>" );
			string sWithScheme = sQuery.Contains( "://" ) ? sQuery : "http://" + sQuery;
			Uri oUri;
			if( !Uri.TryCreate( sWithScheme, UriKind.Absolute, out oUri ) ) return CHttpResponse.oStatus( 400, "Bad Request", "invalid value: query" );
			string sAfterHost = sWithScheme.Substring( sWithScheme.IndexOf( "://" ) + 3 );
			bool bWholeSite = sAfterHost.IndexOf( '/' ) < 0;
			List<XmlElement> oaInlinks = m_oIndex.oaInlinksOf( oUri.Host, bWholeSite ? null : oUri.AbsolutePath );
			if( a_oRequest.oQuery["omit_inlinks"] == "domain" )
				oaInlinks = oaInlinks.FindAll( delegate( XmlElement oInlink ) { return !bSameSite( CWebData.sAttr( oInlink, "from", "" ), oUri.Host ); } );
			int iResults = 50;
			int.TryParse( a_oRequest.oQuery["results"] ?? "50", out iResults );
			int iReturned = Math.Min( iResults, oaInlinks.Count );
			StringBuilder sbXml = new StringBuilder();
			sbXml.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" );
			sbXml.Append( "<ResultSet xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"urn:yahoo:srch\" totalResultsAvailable=\"" + oaInlinks.Count +
				"\" firstResultPosition=\"1\" totalResultsReturned=\"" + iReturned + "\">\n" );
			for( int iI = 0; iI < iReturned; iI++ )
			{
				string sFrom = CWebData.sAttr( oaInlinks[iI], "from", "" );
				sbXml.Append( "<Result><Title>" + CWebData.sXml( CWebData.sAttr( oaInlinks[iI], "title", sFrom ) ) + "</Title><Url>" + CWebData.sXml( sFrom ) +
					"</Url><ClickUrl>" + CWebData.sXml( sFrom ) + "</ClickUrl></Result>\n" );
			}
			sbXml.Append( "</ResultSet>" );
			return CHttpResponse.oXml( sbXml.ToString() );
		}

		private static bool bSameSite( string a_sUrl, string a_sHost )
		{
			Uri oUri;
			return Uri.TryCreate( a_sUrl, UriKind.Absolute, out oUri ) && CWebData.sBareHost( oUri.Host ) == CWebData.sBareHost( a_sHost );
		}

		/// <summary>The results page: one div class "res" a result, with its h3 link and abstract.</summary>
		private CHttpResponse oResultsPage( CHttpRequest a_oRequest )
		{
			string sQuery = a_oRequest.oQuery["p"] ?? "";
			List<CSearchHit> oaHits = m_oIndex.oaSearch( sQuery );
			int iFirst = 1;
			int.TryParse( a_oRequest.oQuery["b"] ?? "1", out iFirst );
			if( iFirst < 1 || iFirst > oaHits.Count ) iFirst = 1;
			int iLast = Math.Min( oaHits.Count, iFirst + 9 );
			string sQueryHtml = CWebData.sHtml( sQuery );
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>" + sQueryHtml + " - Yahoo! Search Results</title></head>\n<body>\n" );
			sbHtml.Append( "<form action=\"http://search.yahoo.com/search\"><input name=\"p\" value=\"" + sQueryHtml + "\"><input type=\"submit\" value=\"Search\"></form>\n" );
			if( oaHits.Count == 0 )
				sbHtml.Append( "<div id=\"cquery\">We did not find results for: <strong>" + sQueryHtml + "</strong></div>\n" );
			else
				sbHtml.Append( "<div id=\"info\"><p><strong>" + iFirst + " - " + iLast + "</strong> of " + oaHits.Count.ToString( "#,0", CultureInfo.InvariantCulture ) +
					" for <strong>" + sQueryHtml + "</strong></p></div>\n" );
			sbHtml.Append( "<div id=\"web\"><ol>\n" );
			for( int iI = iFirst - 1; iI < iLast; iI++ )
			{
				CSearchHit oHit = oaHits[iI];
				string sDisplay = oHit.sUrl.StartsWith( "http://" ) ? oHit.sUrl.Substring( 7 ) : oHit.sUrl;
				sbHtml.Append( "<li><div class=\"res\"><div><h3><a class=\"yschttl\" href=\"" + CWebData.sHtml( oHit.sUrl ) + "\">" + CWebData.sHtml( oHit.sTitle ) + "</a></h3></div>" +
					"<div class=\"abstr\">" + CWebData.sHtml( oHit.sSnippet ) + "</div><span class=\"url\">" + CWebData.sHtml( sDisplay ) + "</span></div></li>\n" );
			}
			sbHtml.Append( "</ol></div>\n" );
			if( iLast < oaHits.Count )
			{
				string sNext = "http://search.yahoo.com/search?p=" + HttpUtility.UrlEncode( sQuery ) + "&b=" + ( iLast + 1 );
				sbHtml.Append( "<div id=\"pg\"><a id=\"pg-next\" href=\"http://rds.yahoo.com/_ylt=A0/SIG=1/**" + CWebData.sHtml( sNext ) + "\">Next &gt;</a></div>\n" );
			}
			sbHtml.Append( "</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}
	}
}
