// Stands in for: the search engines' index (Google, Yahoo). Answers a query from the data's
// sites: pages holding every word of the query, the highest PageRank first; "linkdomain:HOST"
// gives the pages that link to HOST (its inlinks), "site:HOST" the pages of HOST.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace StubWeb
{
	public class CSearchIndex
	{
		private CWebData m_oData = null;

		public CSearchIndex( CWebData a_oData ) { m_oData = a_oData; }

		public List<CSearchHit> oaSearch( string a_sQuery )
		{
			string sQuery = a_sQuery ?? string.Empty;
			List<CSearchHit> oaHits = new List<CSearchHit>();
			Match oLinkDomain = Regex.Match( sQuery, @"linkdomain:\s*(\S+)", RegexOptions.IgnoreCase );
			Match oSite = Regex.Match( sQuery, @"(?<![-\w])site:\s*(\S+)", RegexOptions.IgnoreCase );
			if( oLinkDomain.Success )
			{
				string sHost = sHostOf( oLinkDomain.Groups[1].Value );
				Match oNotSite = Regex.Match( sQuery, @"-site:\s*(\S+)", RegexOptions.IgnoreCase );
				List<string> oaSeen = new List<string>();
				foreach( XmlElement oInlink in oaInlinksOf( sHost, null ) )
				{
					string sFrom = CWebData.sAttr( oInlink, "from", "" );
					if( oaSeen.Contains( sFrom ) ) continue;
					oaSeen.Add( sFrom );
					CSearchHit oHit = oHitForUrl( sFrom, CWebData.sAttr( oInlink, "title", "" ) );
					Uri oFrom;
					if( oNotSite.Success && Uri.TryCreate( sFrom, UriKind.Absolute, out oFrom ) && CWebData.sBareHost( oFrom.Host ) == CWebData.sBareHost( sHostOf( oNotSite.Groups[1].Value ) ) ) continue;
					oaHits.Add( oHit );
				}
				return oaHits;
			}
			sQuery = Regex.Replace( sQuery, @"-?\w+:\S+", " " );
			string[] saQuery = CWebData.saWords( sQuery );
			foreach( XmlElement oSiteElement in m_oData.oaElements( "/web/sites/site" ) )
			{
				string sHost = CWebData.sAttr( oSiteElement, "host", "" );
				if( oSite.Success && CWebData.sBareHost( sHost ) != CWebData.sBareHost( sHostOf( oSite.Groups[1].Value ) ) ) continue;
				foreach( XmlElement oPage in oSiteElement.SelectNodes( "page" ) )
				{
					string sText = CWebData.sAttr( oSiteElement, "title", "" ) + " " + CWebData.sAttr( oSiteElement, "keywords", "" ) + " " +
						CWebData.sAttr( oPage, "title", "" ) + " " + oPage.InnerText;
					List<string> oaText = new List<string>( CWebData.saWords( sText ) );
					bool bAll = true;
					foreach( string sWord in saQuery ) if( !oaText.Contains( sWord ) ) { bAll = false; break; }
					if( !bAll ) continue;
					CSearchHit oHit = new CSearchHit();
					oHit.sUrl = "http://" + sHost + CWebData.sAttr( oPage, "path", "/" );
					oHit.sTitle = CWebData.sAttr( oPage, "title", CWebData.sAttr( oSiteElement, "title", sHost ) );
					oHit.sSnippet = sSnippet( oPage.InnerText, saQuery );
					oHit.iRank = CWebData.iAttr( oPage, "pagerank", CWebData.iAttr( oSiteElement, "pagerank", 0 ) );
					oaHits.Add( oHit );
				}
			}
			oaHits.Sort( delegate( CSearchHit oA, CSearchHit oB ) { return oB.iRank.CompareTo( oA.iRank ); } );
			return oaHits;
		}

		/// <summary>
		/// Inlinks of the host's site (each linking page once); with a path, only those to that
		/// page. Each inlink element names the linking page ("from") and the linked path ("to").
		/// </summary>
		public List<XmlElement> oaInlinksOf( string a_sHost, string a_sPath )
		{
			List<XmlElement> oaResult = new List<XmlElement>();
			XmlElement oSite = m_oData.oSite( a_sHost );
			if( oSite == null ) return oaResult;
			foreach( XmlElement oInlink in oSite.SelectNodes( "inlink" ) )
			{
				if( a_sPath != null && !string.Equals( CWebData.sAttr( oInlink, "to", "/" ), a_sPath, StringComparison.OrdinalIgnoreCase ) ) continue;
				// A page that links twice to the site counts once for the whole site.
				if( a_sPath == null && oaResult.Exists( delegate( XmlElement oSeen ) { return CWebData.sAttr( oSeen, "from", "" ) == CWebData.sAttr( oInlink, "from", "" ); } ) ) continue;
				oaResult.Add( oInlink );
			}
			return oaResult;
		}

		/// <summary>The hit of a linking page: its title from the data when its site is known.</summary>
		private CSearchHit oHitForUrl( string a_sUrl, string a_sTitle )
		{
			CSearchHit oHit = new CSearchHit();
			oHit.sUrl = a_sUrl;
			oHit.sTitle = a_sTitle;
			Uri oUri;
			if( Uri.TryCreate( a_sUrl, UriKind.Absolute, out oUri ) )
			{
				XmlElement oSite = m_oData.oSite( oUri.Host );
				XmlElement oPage = m_oData.oPage( oSite, oUri.AbsolutePath );
				if( oPage != null )
				{
					if( oHit.sTitle.Length == 0 ) oHit.sTitle = CWebData.sAttr( oPage, "title", "" );
					oHit.sSnippet = sSnippet( oPage.InnerText, new string[0] );
					oHit.iRank = CWebData.iAttr( oPage, "pagerank", 0 );
				}
				if( oHit.sTitle.Length == 0 ) oHit.sTitle = oUri.Host;
			}
			return oHit;
		}

		private static string sHostOf( string a_sValue )
		{
			string sValue = a_sValue.Trim( '"', ' ' );
			Uri oUri;
			if( Uri.TryCreate( sValue.Contains( "://" ) ? sValue : "http://" + sValue, UriKind.Absolute, out oUri ) ) return oUri.Host;
			return sValue;
		}

		/// <summary>The first sentence of the page that holds a query word, else its opening.</summary>
		private static string sSnippet( string a_sText, string[] a_saQuery )
		{
			string sText = Regex.Replace( a_sText ?? "", @"\s+", " " ).Trim();
			foreach( string sSentence in Regex.Split( sText, @"(?<=[.!?])\s+" ) )
				foreach( string sWord in a_saQuery )
					if( sSentence.ToLowerInvariant().Contains( sWord ) ) return sShorten( sSentence );
			return sShorten( sText );
		}

		private static string sShorten( string a_sText )
		{
			return a_sText.Length <= 160 ? a_sText : a_sText.Substring( 0, 157 ) + "...";
		}
	}
}
