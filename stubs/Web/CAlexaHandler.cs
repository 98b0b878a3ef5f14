// Stands in for: Alexa. data.alexa.com/data (the site's traffic rank, 3-month delta, title and
// WHOIS contact that CAlexaPlugin reads), traffic.alexa.com/graph (the rank trend image of
// formAlexa, for each range of its combo) and alexa.com/data/details/traffic_details/HOST (the
// page that "Go to Alexa" opens).
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace StubWeb
{
	public class CAlexaHandler : IHostHandler
	{
		private CWebData m_oData = null;

		public CAlexaHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost )
		{
			return a_sHost == "data.alexa.com" || a_sHost == "traffic.alexa.com" || a_sHost == "alexa.com" || a_sHost == "www.alexa.com";
		}

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			if( a_oRequest.sHost == "data.alexa.com" && a_oRequest.sPath == "/data" ) return oData( a_oRequest.oQuery["url"] ?? "" );
			if( a_oRequest.sHost == "traffic.alexa.com" && a_oRequest.sPath == "/graph" ) return oGraph( a_oRequest );
			const string sDetails = "/data/details/traffic_details/";
			if( a_oRequest.sBareHost == "alexa.com" && a_oRequest.sPath.StartsWith( sDetails ) ) return oDetails( a_oRequest.sPath.Substring( sDetails.Length ) );
			return null;
		}

		private static string sHostOf( string a_sUrl )
		{
			string sUrl = a_sUrl.Trim();
			Uri oUri;
			if( Uri.TryCreate( sUrl.Contains( "://" ) ? sUrl : "http://" + sUrl, UriKind.Absolute, out oUri ) ) return oUri.Host;
			return sUrl.Trim( '/' );
		}

		/// <summary>
		/// The Alexa XML: an SD block of the site (TITLE, ADDR, CREATED, PHONE, OWNER, EMAIL,
		/// LINKSIN) and one of its traffic (POPULARITY, RANK DELTA). A host that the data does not
		/// know gets the bare ALEXA element, as Alexa answers for sites it has no data on.
		/// </summary>
		private CHttpResponse oData( string a_sUrl )
		{
			string sHost = sHostOf( a_sUrl );
			XmlElement oSite = m_oData.oSite( sHost );
			StringBuilder sbXml = new StringBuilder();
			sbXml.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" );
			sbXml.Append( "<ALEXA VER=\"0.9\" URL=\"" + CWebData.sXml( sHost ) + "/\" HOME=\"0\" AID=\"=\">\n" );
			if( oSite != null )
			{
				string sBase = CWebData.sXml( CWebData.sBareHost( sHost ) ) + "/";
				sbXml.Append( "<SD TITLE=\"A\" FLAGS=\"\" HOST=\"" + CWebData.sXml( sHost ) + "\">\n" );
				sbXml.Append( "<TITLE TEXT=\"" + CWebData.sXml( CWebData.sAttr( oSite, "title", "" ) ) + "\"/>\n" );
				sbXml.Append( "<ADDR STREET=\"" + sAttrXml( oSite, "street" ) + "\" CITY=\"" + sAttrXml( oSite, "city" ) + "\" STATE=\"" + sAttrXml( oSite, "state" ) +
					"\" ZIP=\"" + sAttrXml( oSite, "zip" ) + "\" COUNTRY=\"" + sAttrXml( oSite, "country" ) + "\"/>\n" );
				DateTime dtCreated;
				if( DateTime.TryParseExact( CWebData.sAttr( oSite, "created", "" ), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtCreated ) )
					sbXml.Append( "<CREATED DATE=\"" + dtCreated.ToString( "dd-MMM-yyyy", CultureInfo.InvariantCulture ) + "\" DAY=\"" + dtCreated.Day.ToString( "00" ) +
						"\" MONTH=\"" + dtCreated.Month.ToString( "00" ) + "\" YEAR=\"" + dtCreated.Year + "\"/>\n" );
				if( oSite.HasAttribute( "phone" ) ) sbXml.Append( "<PHONE NUMBER=\"" + sAttrXml( oSite, "phone" ) + "\"/>\n" );
				if( oSite.HasAttribute( "owner" ) ) sbXml.Append( "<OWNER NAME=\"" + sAttrXml( oSite, "owner" ) + "\"/>\n" );
				if( oSite.HasAttribute( "email" ) ) sbXml.Append( "<EMAIL ADDR=\"" + sAttrXml( oSite, "email" ) + "\"/>\n" );
				sbXml.Append( "<LINKSIN NUM=\"" + oSite.SelectNodes( "inlink" ).Count + "\"/>\n" );
				sbXml.Append( "</SD>\n" );
				if( oSite.HasAttribute( "alexaRank" ) )
				{
					sbXml.Append( "<SD>\n" );
					sbXml.Append( "<POPULARITY URL=\"" + sBase + "\" TEXT=\"" + CWebData.iAttr( oSite, "alexaRank", 0 ) + "\"/>\n" );
					sbXml.Append( "<REACH RANK=\"" + CWebData.iAttr( oSite, "alexaRank", 0 ) + "\"/>\n" );
					int iDelta = CWebData.iAttr( oSite, "alexaDelta", 0 );
					sbXml.Append( "<RANK DELTA=\"" + ( iDelta > 0 ? "+" : "" ) + iDelta + "\"/>\n" );
					sbXml.Append( "</SD>\n" );
				}
			}
			sbXml.Append( "</ALEXA>" );
			return CHttpResponse.oXml( sbXml.ToString() );
		}

		private static string sAttrXml( XmlElement a_oSite, string a_sName ) { return CWebData.sXml( CWebData.sAttr( a_oSite, a_sName, "" ) ); }

		/// <summary>Days that a graph range code (7d, 1m, 3m, 6m, 1y, 3y, 5y, max) covers.</summary>
		private static int iRangeDays( string a_sRange, XmlElement a_oSite )
		{
			switch( a_sRange )
			{
				case "7d": return 7;
				case "1m": return 30;
				case "3m": return 90;
				case "6m": return 180;
				case "1y": return 365;
				case "3y": return 3 * 365;
				case "5y": return 5 * 365;
			}
			DateTime dtCreated;
			if( DateTime.TryParseExact( CWebData.sAttr( a_oSite, "created", "" ), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtCreated ) )
				return Math.Max( 7, (int)( DateTime.Today - dtCreated ).TotalDays );
			return 10 * 365;
		}

		/// <summary>
		/// The rank trend as a PNG: the rank a day is taken on a straight line from the rank three
		/// months ago (rank minus delta) to today's rank, carried back over the range.
		/// </summary>
		private CHttpResponse oGraph( CHttpRequest a_oRequest )
		{
			string sHost = sHostOf( a_oRequest.oQuery["u"] ?? "" );
			XmlElement oSite = m_oData.oSite( sHost );
			if( oSite == null || !oSite.HasAttribute( "alexaRank" ) ) return CHttpResponse.oNotFound( "no traffic data for " + sHost );
			int iWidth = Math.Min( 2000, Math.Max( 100, iParam( a_oRequest, "w", 610 ) ) );
			int iHeight = Math.Min( 1000, Math.Max( 80, iParam( a_oRequest, "h", 300 ) ) );
			int iDays = iRangeDays( a_oRequest.oQuery["r"] ?? "6m", oSite );
			double dRank = CWebData.iAttr( oSite, "alexaRank", 1 );
			double dDelta = CWebData.iAttr( oSite, "alexaDelta", 0 );
			double[] daRanks = new double[iDays + 1];
			for( int iI = 0; iI <= iDays; iI++ )
			{
				int iDaysAgo = iDays - iI;
				daRanks[iI] = Math.Max( 1, dRank - dDelta * iDaysAgo / 90.0 );
			}
			string sTitle = CWebData.sBareHost( sHost ) + " - Daily Traffic Rank Trend (" + ( a_oRequest.oQuery["r"] ?? "6m" ) + ")";
			return CHttpResponse.oBytes( CImages.baLineGraph( iWidth, iHeight, sTitle, daRanks, DateTime.Today.AddDays( -iDays ), DateTime.Today ), "image/png" );
		}

		private static int iParam( CHttpRequest a_oRequest, string a_sName, int a_iDefault )
		{
			int iValue;
			return int.TryParse( a_oRequest.oQuery[a_sName], out iValue ) ? iValue : a_iDefault;
		}

		private CHttpResponse oDetails( string a_sHost )
		{
			string sHost = sHostOf( a_sHost );
			XmlElement oSite = m_oData.oSite( sHost );
			if( oSite == null ) return CHttpResponse.oNotFound( "Alexa has no data on " + sHost );
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>Alexa - Traffic Details for " + CWebData.sHtml( sHost ) + "</title></head><body>\n" );
			sbHtml.Append( "<h1>Traffic Details for " + CWebData.sHtml( sHost ) + "</h1>\n" );
			sbHtml.Append( "<p>" + CWebData.sHtml( CWebData.sAttr( oSite, "title", "" ) ) + "</p>\n" );
			sbHtml.Append( "<table><tr><td>Traffic Rank</td><td>" + CWebData.iAttr( oSite, "alexaRank", 0 ).ToString( "#,0", CultureInfo.InvariantCulture ) + "</td></tr>\n" );
			sbHtml.Append( "<tr><td>3 month change</td><td>" + CWebData.sAttr( oSite, "alexaDelta", "0" ) + "</td></tr>\n" );
			sbHtml.Append( "<tr><td>Sites linking in</td><td>" + oSite.SelectNodes( "inlink" ).Count + "</td></tr></table>\n" );
			sbHtml.Append( "<img src=\"http://traffic.alexa.com/graph?c=1&amp;f=555555&amp;u=" + CWebData.sHtml( CWebData.sBareHost( sHost ) ) + "&amp;r=6m&amp;y=t&amp;z=3&amp;h=300&amp;w=610\">\n" );
			sbHtml.Append( "</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}
	}
}
