// Stands in for: Google. www.google.com/search (the results page that the toolbar annotates and
// libSystem's parsers read, with the sponsored ads of the query), the PageRank query of the
// Google toolbar (www.google.com and toolbarqueries.google.com, features=Rank, q=info:URL) and
// the PageRank checker at extra-traffic.com that CGoogleUtils.iPageRank reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using System.Xml;

namespace StubWeb
{
	public class CGoogleHandler : IHostHandler
	{
		private CWebData m_oData = null;
		private CSearchIndex m_oIndex = null;

		public CGoogleHandler( CWebData a_oData )
		{
			m_oData = a_oData;
			m_oIndex = new CSearchIndex( a_oData );
		}

		public bool bHandles( string a_sHost )
		{
			return a_sHost == "www.google.com" || a_sHost == "google.com" || a_sHost == "toolbarqueries.google.com" ||
				a_sHost == "extra-traffic.com" || a_sHost == "www.extra-traffic.com";
		}

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			if( a_oRequest.sBareHost == "extra-traffic.com" )
				return a_oRequest.sPath.StartsWith( "/pra_checker" ) ? oPagerankChecker( a_oRequest ) : null;
			if( a_oRequest.sPath != "/search" ) return null;
			string sQuery = a_oRequest.oQuery["q"] ?? string.Empty;
			if( a_oRequest.oQuery["features"] == "Rank" || sQuery.StartsWith( "info:" ) )
				return oToolbarPagerank( sQuery.StartsWith( "info:" ) ? sQuery.Substring( 5 ) : sQuery );
			if( a_oRequest.sHost == "toolbarqueries.google.com" ) return null;
			return oResultsPage( sQuery, a_oRequest.oQuery["start"] );
		}

		/// <summary>
		/// The PageRank of a URL: its page's, or its site's for the bare host; null when the data
		/// has neither (then the site is unknown to the index).
		/// </summary>
		public static string sPagerank( CWebData a_oData, string a_sUrl )
		{
			Uri oUri;
			string sUrl = a_sUrl.Trim();
			if( !Uri.TryCreate( sUrl.Contains( "://" ) ? sUrl : "http://" + sUrl, UriKind.Absolute, out oUri ) ) return null;
			XmlElement oSite = a_oData.oSite( oUri.Host );
			if( oSite == null ) return null;
			XmlElement oPage = a_oData.oPage( oSite, oUri.AbsolutePath );
			if( oPage != null && oPage.HasAttribute( "pagerank" ) ) return oPage.GetAttribute( "pagerank" );
			if( oUri.AbsolutePath == "/" && oSite.HasAttribute( "pagerank" ) ) return oSite.GetAttribute( "pagerank" );
			return null;
		}

		/// <summary>"Rank_1:1:N" as the toolbar query answers; 404 when the URL is not known.</summary>
		private CHttpResponse oToolbarPagerank( string a_sUrl )
		{
			string sRank = sPagerank( m_oData, a_sUrl );
			if( sRank == null ) return CHttpResponse.oNotFound( "no PageRank for " + a_sUrl );
			return CHttpResponse.oText( "Rank_1:1:" + sRank + "\n", "text/plain" );
		}

		private CHttpResponse oPagerankChecker( CHttpRequest a_oRequest )
		{
			string sUrl = a_oRequest.oQuery["url"] ?? string.Empty;
			string sRank = sPagerank( m_oData, sUrl );
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>PageRank Checker</title></head><body>\n" );
			sbHtml.Append( "<table><tr><td><FONT color=#000000 face=verdana size=1>" + CWebData.sHtml( sUrl ) + "</font></td>\n" );
			if( sRank != null ) sbHtml.Append( "<td><FONT color=#000000 face=verdana size=1>" + sRank + "\n</font></td>" );
			else sbHtml.Append( "<td><FONT color=#000000 face=verdana size=1>n/a</font></td>" );
			sbHtml.Append( "</tr></table>\n</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}

		/// <summary>
		/// The sponsored ads of the query: the ad elements of the data keyword that the query
		/// names, else of the keywords whose words the query all holds.
		/// </summary>
		public static List<XmlElement> oaAdsFor( CWebData a_oData, string a_sQuery )
		{
			List<XmlElement> oaAds = new List<XmlElement>();
			XmlElement oKeyword = a_oData.oKeyword( a_sQuery );
			List<XmlElement> oaKeywords = new List<XmlElement>();
			if( oKeyword != null ) oaKeywords.Add( oKeyword );
			else
			{
				List<string> oaQuery = new List<string>( CWebData.saWords( a_sQuery ) );
				foreach( XmlElement oCandidate in a_oData.oaElements( "/web/keywords/keyword" ) )
				{
					bool bAll = true;
					foreach( string sWord in CWebData.saWords( CWebData.sAttr( oCandidate, "text", "" ) ) ) if( !oaQuery.Contains( sWord ) ) bAll = false;
					if( bAll && oaQuery.Count > 0 ) oaKeywords.Add( oCandidate );
				}
			}
			foreach( XmlElement oCandidate in oaKeywords )
				foreach( XmlElement oAd in oCandidate.SelectNodes( "ad" ) ) oaAds.Add( oAd );
			return oaAds;
		}

		/// <summary>
		/// The results page. Its markup serves every reader in the code: the toolbar's
		/// CGoogleSearchUnits (li class "g" with an h3 and an anchor), csGoogleWebParser and
		/// csSeGoogleWebParser ("&lt;p class=g&gt;" blocks, "of about &lt;b&gt;N&lt;/b&gt;"), the hit
		/// count regexes of CWebServices and CGoogleUtils ("&lt;font size=-1&gt;Results ... of ...
		/// &lt;b&gt;N&lt;/b&gt;") and CGoogleUtils' ads ("&lt;a id=pa" top ads, "&lt;a id=an" side ads).
		/// </summary>
		private CHttpResponse oResultsPage( string a_sQuery, string a_sStart )
		{
			List<CSearchHit> oaHits = m_oIndex.oaSearch( a_sQuery );
			int iStart = 0;
			int.TryParse( a_sStart ?? "0", out iStart );
			if( iStart < 0 || iStart > oaHits.Count ) iStart = 0;
			int iEnd = Math.Min( oaHits.Count, iStart + 10 );
			long lTotal = oaHits.Count;
			XmlElement oKeyword = m_oData.oKeyword( a_sQuery );
			if( oKeyword != null && oKeyword.HasAttribute( "competition" ) ) lTotal = Math.Max( lTotal, long.Parse( oKeyword.GetAttribute( "competition" ), CultureInfo.InvariantCulture ) );
			string sQueryHtml = CWebData.sHtml( a_sQuery );

			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>" + sQueryHtml + " - Google Search</title></head>\n<body>\n" );
			sbHtml.Append( "<form name=f action=\"/search\"><input type=hidden name=hl value=en><input name=q size=41 value=\"" + sQueryHtml + "\"><input type=submit name=btnG value=\"Search\"></form>\n" );
			// A keyword's competition figure of the data counts even when no page of the data holds it.
			if( lTotal > 0 )
				sbHtml.Append( "<table width=100%><tr><td><font size=-1>Results <b>" + Math.Min( iStart + 1, iEnd ) + "</b> - <b>" + iEnd + "</b> of about <b>" + lTotal.ToString( "#,0", CultureInfo.InvariantCulture ) + "</b> for <b>" + sQueryHtml + "</b>.</font></td></tr></table>\n" );
			else
				sbHtml.Append( "<p>Your search - <b>" + sQueryHtml + "</b> - did not match any documents.</p>\n" );

			List<XmlElement> oaAds = oaAdsFor( m_oData, a_sQuery );
			for( int iI = 0; iI < oaAds.Count; iI++ )
			{
				XmlElement oAd = oaAds[iI];
				string sDest = CWebData.sAttr( oAd, "url", "" );
				string sTitle = CWebData.sHtml( CWebData.sAttr( oAd, "title", "" ) );
				string sDisplay = CWebData.sHtml( CWebData.sAttr( oAd, "display", sDest ) );
				string sText = CWebData.sHtml( oAd.InnerText.Trim() );
				if( iI < 2 )
					sbHtml.Append( "<div id=tads><font size=-1><a id=pa" + iI + " href=/aclk?sa=L&ai=AD" + iI + "&q=" + sDest + " onmouseover=\"window.status='" + sDisplay + "';return true\">" + sTitle + "</a><br><span class=a>" + sDisplay + "</span> " + sText + "</font></div>\n" );
				else
					sbHtml.Append( "<div id=rads><font size=-1><a id=an" + ( iI - 2 ) + " href=/pagead/iclk?sa=l&ai=AN" + iI + "&num=" + ( iI - 1 ) + "&adurl=" + sDest + ">" + sTitle + "</a></font><br>" + sText + " <span class=a>" + sDisplay + "</span><br>  </div>\n" );
			}

			sbHtml.Append( "<div id=res><ol>\n" );
			for( int iI = iStart; iI < iEnd; iI++ )
			{
				CSearchHit oHit = oaHits[iI];
				string sDisplay = oHit.sUrl.StartsWith( "http://" ) ? oHit.sUrl.Substring( 7 ) : oHit.sUrl;
				sbHtml.Append( "<li class=g><p class=g><h3 class=r><a href=\"" + CWebData.sHtml( oHit.sUrl ) + "\" class=l>" + CWebData.sHtml( oHit.sTitle ) + "</a></h3>" +
					"<br><font size=-1><span class=s>" + CWebData.sHtml( oHit.sSnippet ) + "</span><br><font color=#008000>" + CWebData.sHtml( sDisplay ) + "</font> <nobr>- " +
					"<a class=fl href=\"/search?hl=en&amp;q=related:" + HttpUtility.UrlEncode( sDisplay ) + "\">Similar pages</a></nobr></font></p></li>\n" );
			}
			sbHtml.Append( "</ol></div>\n" );
			// The page's navigation closes the last result block for csGoogleWebParser.
			sbHtml.Append( "<div id=navbar><font size=-1>Result Page: " + ( iStart / 10 + 1 ) + "</font><nobr>" );
			if( iEnd < oaHits.Count ) sbHtml.Append( " <a href=\"/search?hl=en&amp;q=" + HttpUtility.UrlEncode( a_sQuery ) + "&amp;start=" + iEnd + "\">Next</a>" );
			sbHtml.Append( "</nobr></div>\n</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}
	}
}
