// Stands in for: the content sites. EzineArticles (www.ezinearticles.com search and
// ezinearticles.com article pages, read by CeZineArticles), IM News Watch (www.imnewswatch.com:
// the headlines page that CNewsPlugin reads, and its RSS feed rss.xml for csRssDocument /
// csRssDocument2) and GetResponse's public subscription (www.getresponse.com, CGetResponse).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace StubWeb
{
	public class CContentHandler : IHostHandler
	{
		private CWebData m_oData = null;
		private DateTime m_dtStart = DateTime.Now;

		public CContentHandler( CWebData a_oData )
		{
			m_oData = a_oData;
			m_dtStart = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0, DateTimeKind.Local );
		}

		public bool bHandles( string a_sHost )
		{
			return a_sHost == "www.ezinearticles.com" || a_sHost == "ezinearticles.com" || a_sHost == "www.imnewswatch.com" || a_sHost == "imnewswatch.com" ||
				a_sHost == "www.getresponse.com" || a_sHost == "getresponse.com";
		}

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			switch( a_oRequest.sBareHost )
			{
				case "ezinearticles.com":
					if( a_oRequest.sPath != "/" ) return null;
					if( a_oRequest.oQuery["act"] == "dosearch" ) return oArticleSearch( a_oRequest.oQuery["stxt"] ?? "" );
					if( a_oRequest.oQuery["id"] != null ) return oArticle( a_oRequest.oQuery["id"] );
					return null;
				case "imnewswatch.com":
					if( a_oRequest.sPath == "/" ) return oNewsPage();
					if( a_oRequest.sPath == "/rss.xml" || a_oRequest.sPath == "/rss" ) return oNewsFeed();
					return null;
				case "getresponse.com":
					return a_oRequest.sPath == "/ModOptIn/PublicSubscription" ? oSubscribe( a_oRequest ) : null;
			}
			return null;
		}

		#region EzineArticles
		private static string sSlug( string a_sTitle )
		{
			return Regex.Replace( Regex.Replace( a_sTitle, @"[^A-Za-z0-9]+", "-" ), "^-|-$", "" );
		}

		private static string sSummary( XmlElement a_oArticle )
		{
			if( a_oArticle.HasAttribute( "summary" ) ) return a_oArticle.GetAttribute( "summary" );
			string sText = Regex.Replace( a_oArticle.InnerText, @"\s+", " " ).Trim();
			return sText.Length <= 200 ? sText : sText.Substring( 0, 197 ) + "...";
		}

		/// <summary>
		/// The search results: each article holding every word of the query (title, keywords or
		/// text) as srch_title / srch_sum / srch_tail divs, the newest first.
		/// </summary>
		private CHttpResponse oArticleSearch( string a_sQuery )
		{
			string[] saQuery = CWebData.saWords( a_sQuery );
			List<XmlElement> oaFound = new List<XmlElement>();
			foreach( XmlElement oArticle in m_oData.oaElements( "/web/articles/article" ) )
			{
				List<string> oaText = new List<string>( CWebData.saWords( CWebData.sAttr( oArticle, "title", "" ) + " " + CWebData.sAttr( oArticle, "keywords", "" ) + " " + oArticle.InnerText ) );
				bool bAll = saQuery.Length > 0;
				foreach( string sWord in saQuery ) if( !oaText.Contains( sWord ) ) bAll = false;
				if( bAll ) oaFound.Add( oArticle );
			}
			oaFound.Sort( delegate( XmlElement oA, XmlElement oB ) { return string.CompareOrdinal( CWebData.sAttr( oB, "date", "" ), CWebData.sAttr( oA, "date", "" ) ); } );
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>EzineArticles.com - Search Results for " + CWebData.sHtml( a_sQuery ) + "</title></head><body>\n" );
			sbHtml.Append( "<p>" + oaFound.Count + " articles found for " + CWebData.sHtml( a_sQuery ) + "</p>\n" );
			foreach( XmlElement oArticle in oaFound )
			{
				string sId = CWebData.sAttr( oArticle, "id", "" );
				string sTitle = CWebData.sAttr( oArticle, "title", "" );
				sbHtml.Append( "<div class=\"srch_result\">\n" );
				sbHtml.Append( "<div class=\"srch_title\"><a href=\"/?" + sSlug( sTitle ) + "&id=" + HttpUtility.UrlEncode( sId ) + "\">" + CWebData.sHtml( sTitle ) + "</a> by " +
					CWebData.sHtml( CWebData.sAttr( oArticle, "author", "" ) ) + "</div>\n" );
				sbHtml.Append( "<div class=\"srch_sum\">" + CWebData.sHtml( sSummary( oArticle ) ) + "</div>\n" );
				sbHtml.Append( "<div class=\"srch_tail\">http://EzineArticles.com/?id=" + HttpUtility.UrlEncode( sId ) + " - " + CWebData.sHtml( CWebData.sAttr( oArticle, "date", "" ) ) + "</div>\n" );
				sbHtml.Append( "</div>\n" );
			}
			sbHtml.Append( "</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}

		/// <summary>The article: its paragraphs (blank-line separated in the data) on one line in div id "body".</summary>
		private CHttpResponse oArticle( string a_sId )
		{
			XmlElement oArticle = null;
			foreach( XmlElement oCandidate in m_oData.oaElements( "/web/articles/article" ) )
				if( CWebData.sAttr( oCandidate, "id", "" ) == a_sId ) oArticle = oCandidate;
			if( oArticle == null ) return CHttpResponse.oNotFound( "no article " + a_sId );
			StringBuilder sbBody = new StringBuilder();
			foreach( string sParagraph in Regex.Split( oArticle.InnerText.Trim(), @"\r?\n\s*\r?\n" ) )
			{
				string sText = Regex.Replace( sParagraph, @"\s+", " " ).Trim();
				if( sText.Length > 0 ) sbBody.Append( "<p>" + CWebData.sHtml( sText ) + "</p>" );
			}
			string sTitle = CWebData.sHtml( CWebData.sAttr( oArticle, "title", "" ) );
			return CHttpResponse.oHtml( "<html><head><title>" + sTitle + "</title></head><body>\n<h1>" + sTitle + "</h1>\n<div class=\"author\">By " +
				CWebData.sHtml( CWebData.sAttr( oArticle, "author", "" ) ) + "</div>\n<div id=\"body\">" + sbBody + "</div>\n</body></html>" );
		}
		#endregion

		#region news
		/// <summary>
		/// The data's news items that are out by now: an item's time is the stand-in's start less
		/// its minutesAgo (negative ones come out later), or its time attribute; the newest first.
		/// </summary>
		private List<KeyValuePair<DateTime, XmlElement>> oaNews()
		{
			List<KeyValuePair<DateTime, XmlElement>> oaItems = new List<KeyValuePair<DateTime, XmlElement>>();
			foreach( XmlElement oItem in m_oData.oaElements( "/web/news/item" ) )
			{
				DateTime dtTime;
				if( oItem.HasAttribute( "time" ) ) dtTime = DateTime.Parse( oItem.GetAttribute( "time" ), CultureInfo.InvariantCulture );
				else dtTime = m_dtStart.AddMinutes( -CWebData.dAttr( oItem, "minutesAgo", 0 ) );
				if( dtTime <= DateTime.Now ) oaItems.Add( new KeyValuePair<DateTime, XmlElement>( dtTime, oItem ) );
			}
			oaItems.Sort( delegate( KeyValuePair<DateTime, XmlElement> oA, KeyValuePair<DateTime, XmlElement> oB ) { return oB.Key.CompareTo( oA.Key ); } );
			return oaItems;
		}

		private CHttpResponse oNewsPage()
		{
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>IM News Watch</title></head><body>\n<div id=\"headlines\">\n" );
			foreach( KeyValuePair<DateTime, XmlElement> oItem in oaNews() )
			{
				sbHtml.Append( "<div class=\"news\"><h1><a href=\"" + CWebData.sHtml( CWebData.sAttr( oItem.Value, "link", "" ) ) + "\">" + CWebData.sHtml( CWebData.sAttr( oItem.Value, "title", "" ) ) +
					"</a></h1>\n<p>" + CWebData.sHtml( oItem.Value.InnerText.Trim() ) + "</p>\n<i>" + oItem.Key.ToString( "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture ) + "</i></div>\n" );
			}
			sbHtml.Append( "</div>\n</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}

		/// <summary>RSS 2.0 of the same items, without empty-element tags (csXmlDocument reads them badly).</summary>
		private CHttpResponse oNewsFeed()
		{
			StringBuilder sbXml = new StringBuilder();
			sbXml.Append( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<rss version=\"2.0\"><channel><title>IM News Watch</title><link>http://www.imnewswatch.com/</link>" +
				"<description>Internet marketing news</description><language>en-us</language>\n" );
			foreach( KeyValuePair<DateTime, XmlElement> oItem in oaNews() )
			{
				sbXml.Append( "<item><title>" + CWebData.sXml( CWebData.sAttr( oItem.Value, "title", "" ) ) + "</title><link>" + CWebData.sXml( CWebData.sAttr( oItem.Value, "link", "" ) ) +
					"</link><pubDate>" + oItem.Key.ToUniversalTime().ToString( "r", CultureInfo.InvariantCulture ) + "</pubDate><description>" + CWebData.sXml( oItem.Value.InnerText.Trim() ) + "</description></item>\n" );
			}
			sbXml.Append( "</channel></rss>" );
			return CHttpResponse.oXml( sbXml.ToString() );
		}
		#endregion

		#region GetResponse
		/// <summary>
		/// Keeps the subscription (email, campaign, ref, name, ip). A campaign that the data does
		/// not list (when it lists any) or an address without "@" is refused.
		/// </summary>
		private CHttpResponse oSubscribe( CHttpRequest a_oRequest )
		{
			string sEmail = a_oRequest.oQuery["email"] ?? "";
			string sCampaign = a_oRequest.oQuery["campaign"] ?? "";
			List<XmlElement> oaCampaigns = m_oData.oaElements( "/web/getresponse/campaign" );
			bool bKnown = oaCampaigns.Count == 0;
			foreach( XmlElement oCampaign in oaCampaigns ) if( CWebData.sAttr( oCampaign, "id", "" ) == sCampaign ) bKnown = true;
			if( !bKnown ) return CHttpResponse.oHtml( "<html><body><p class=\"error\">Error: campaign " + CWebData.sHtml( sCampaign ) + " does not exist.</p></body></html>" );
			if( sEmail.IndexOf( '@' ) <= 0 ) return CHttpResponse.oHtml( "<html><body><p class=\"error\">Error: invalid e-mail address " + CWebData.sHtml( sEmail ) + ".</p></body></html>" );
			NameValueCollection oSubscription = new NameValueCollection();
			foreach( string sKey in new string[] { "api_id", "email", "campaign", "ref", "name", "ip" } ) oSubscription[sKey] = a_oRequest.oQuery[sKey] ?? "";
			lock( m_oData.oLock ) m_oData.oaSubscriptions.Add( oSubscription );
			return CHttpResponse.oHtml( "<html><body><p class=\"ok\">" + CWebData.sHtml( sEmail ) + " was added to the campaign " + CWebData.sHtml( sCampaign ) + ".</p></body></html>" );
		}
		#endregion
	}
}
