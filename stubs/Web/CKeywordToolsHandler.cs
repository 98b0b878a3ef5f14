// Stands in for: the keyword tools. WordTracker (www.wordtracker.com/database/: the allowance
// page, the popularity and lateral searches, behind Basic credentials), the free WordTracker
// suggestion tool (freekeywords.wordtracker.com, with its captcha and image.captchas.net image),
// Overture's search inventory (inventory.overture.com) and the AdWords traffic estimator
// (adwords.google.com/select/TrafficEstimatorSandbox). Keyword figures come from the data's
// keywords.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using System.Xml;

namespace StubWeb
{
	public class CKeywordToolsHandler : IHostHandler
	{
		private CWebData m_oData = null;
		private Dictionary<string, int> m_oQueriesLeft = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase );
		private Dictionary<string, string> m_oCaptchas = new Dictionary<string, string>();
		private int m_iFreeQueries = 0;
		private Random m_oRandom = new Random();

		public CKeywordToolsHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost )
		{
			return a_sHost == "www.wordtracker.com" || a_sHost == "wordtracker.com" || a_sHost == "freekeywords.wordtracker.com" ||
				a_sHost == "image.captchas.net" || a_sHost == "inventory.overture.com" || a_sHost == "adwords.google.com";
		}

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			switch( a_oRequest.sHost )
			{
				case "www.wordtracker.com":
				case "wordtracker.com":
					return oWordTracker( a_oRequest );
				case "freekeywords.wordtracker.com":
					return a_oRequest.sPath == "/keyword-suggestion-tool.html" ? oFreeKeywords( a_oRequest ) : null;
				case "image.captchas.net":
					return oCaptchaImage( a_oRequest.oQuery["random"] ?? "" );
				case "inventory.overture.com":
					return a_oRequest.sPath.StartsWith( "/d/searchinventory/suggestion" ) ? oOverture( a_oRequest.oQuery["term"] ?? "" ) : null;
				case "adwords.google.com":
					if( a_oRequest.sPath == "/select/TrafficEstimatorSandbox" ) return oTrafficEstimator( a_oRequest );
					if( a_oRequest.sPath == "/" || a_oRequest.sPath == "/select/" ) return oAdWordsHome();
					return null;
			}
			return null;
		}

		#region WordTracker
		/// <summary>
		/// The paid WordTracker: every page asks for Basic credentials of an account of the data;
		/// each search spends one query of its daily allowance.
		/// </summary>
		private CHttpResponse oWordTracker( CHttpRequest a_oRequest )
		{
			bool bAllowance = a_oRequest.sPath == "/database/" || a_oRequest.sPath == "/database";
			bool bPopularity = a_oRequest.sPath == "/database/frames/popularitysearchframes.php";
			bool bLateral = a_oRequest.sPath == "/database/frames/lateralsearchframes.php";
			if( !bAllowance && !bPopularity && !bLateral ) return null;
			string sUser, sPassword;
			if( !a_oRequest.bBasicCredentials( out sUser, out sPassword ) ) return CHttpResponse.oBasicChallenge( "Wordtracker" );
			XmlElement oAccount = null;
			foreach( XmlElement oCandidate in m_oData.oaElements( "/web/wordtracker/account" ) )
				if( string.Equals( CWebData.sAttr( oCandidate, "username", "" ), sUser, StringComparison.OrdinalIgnoreCase ) && CWebData.sAttr( oCandidate, "password", "" ) == sPassword )
					oAccount = oCandidate;
			if( oAccount == null ) return CHttpResponse.oBasicChallenge( "Wordtracker" );
			int iLeft;
			lock( m_oQueriesLeft )
			{
				if( !m_oQueriesLeft.TryGetValue( sUser, out iLeft ) ) iLeft = CWebData.iAttr( oAccount, "queriesLeft", 100 );
				if( !bAllowance )
				{
					if( iLeft <= 0 ) return CHttpResponse.oHtml( "<html><body><p>Your daily allowance of keyword queries is used up.</p>Daily allowance remaining:<b>0&nbsp;keywords</b></body></html>" );
					iLeft--;
				}
				m_oQueriesLeft[sUser] = iLeft;
			}
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>Wordtracker</title></head><body>\n" );
			if( bPopularity ) AppendPopularity( sbHtml, a_oRequest.oQuery["userkeyword"] ?? "" );
			if( bLateral ) AppendLateral( sbHtml, a_oRequest.oQuery["lateralkeyword"] ?? "" );
			sbHtml.Append( "<p class='normal'>Welcome " + CWebData.sHtml( sUser ) + ". Daily allowance remaining:<b>\n" + iLeft + "&nbsp;keywords</b></p>\n" );
			sbHtml.Append( "</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}

		/// <summary>
		/// Rows that CKeywordsWordTracker's state machine reads: the keyword and its count in the
		/// first link (keyword=K&amp;kw_count=N), then the count, predict and dig cells.
		/// </summary>
		private void AppendPopularity( StringBuilder a_sbHtml, string a_sSeed )
		{
			a_sbHtml.Append( "<table><tr><th>Keyword</th><th>Count</th><th>Predict</th><th>Dig</th></tr>\n" );
			foreach( XmlElement oKeyword in m_oData.oaKeywordsFor( a_sSeed, false ) )
			{
				string sText = CWebData.sAttr( oKeyword, "text", "" );
				string sPlus = HttpUtility.HtmlEncode( sText ).Replace( ' ', '+' );
				int iCount = CWebData.iAttr( oKeyword, "searches", 0 );
				a_sbHtml.Append( "<tr align='center'><td align='left' width='230'><a href=\"popularity.php?keyword=" + sPlus + "&kw_count=" + iCount + "\">" + CWebData.sHtml( sText ) + "</a></td>" +
					"<td class='normal' bgcolor='#EEEEEE'>" + iCount + "</td><td class='normal' width='60'>" + CWebData.iAttr( oKeyword, "predict", iCount ) + "</td>" +
					"<td width='10'><a href=\"./dig.php?keyword=" + sPlus + "\"><img src=\"dig.gif\" border=\"0\"></a></td></tr>\n" );
			}
			a_sbHtml.Append( "</table>\n" );
		}

		/// <summary>Related keywords: those that share a word with the seed.</summary>
		private void AppendLateral( StringBuilder a_sbHtml, string a_sSeed )
		{
			string sSeed = CWebData.sNormalize( a_sSeed );
			a_sbHtml.Append( "<table>\n" );
			foreach( XmlElement oKeyword in m_oData.oaKeywordsFor( a_sSeed, true ) )
			{
				string sText = CWebData.sAttr( oKeyword, "text", "" );
				if( CWebData.sNormalize( sText ) == sSeed ) continue;
				a_sbHtml.Append( "<tr><td width='19' class='normal'><a href='lateralsearchframes.php?lateralkeyword=" + HttpUtility.HtmlEncode( sText ).Replace( ' ', '+' ) +
					"'><font face = 'Arial' size = '2'>" + CWebData.sHtml( sText ) + "</font></a></td></tr>\n" );
			}
			a_sbHtml.Append( "</table>\n" );
		}
		#endregion

		#region free WordTracker
		/// <summary>
		/// The free tool: the suggestions of the seed in a tbody; every captchaEvery-th query (data
		/// wordtracker/@captchaEvery, 0 for never) shows the captcha instead, and a query that sends
		/// the captcha's text back with its random gets the suggestions.
		/// </summary>
		private CHttpResponse oFreeKeywords( CHttpRequest a_oRequest )
		{
			string sSeed = a_oRequest.oQuery["seed"] ?? "";
			string sRandom = a_oRequest.oQuery["random"];
			string sPassword = a_oRequest.oQuery["password"];
			bool bShowCaptcha;
			lock( m_oCaptchas )
			{
				if( sRandom != null )
				{
					string sText;
					bShowCaptcha = !( m_oCaptchas.TryGetValue( sRandom, out sText ) && string.Equals( sText, ( sPassword ?? "" ).Trim(), StringComparison.OrdinalIgnoreCase ) );
					if( !bShowCaptcha ) { m_oCaptchas.Remove( sRandom ); m_iFreeQueries = 0; }
				}
				else
				{
					int iEvery = CWebData.iAttr( m_oData.oElement( "/web/wordtracker" ), "captchaEvery", 0 );
					m_iFreeQueries++;
					bShowCaptcha = iEvery > 0 && m_iFreeQueries % iEvery == 0;
				}
			}
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>Free Keyword Suggestion Tool</title></head><body>\n" );
			if( bShowCaptcha )
			{
				string sNewRandom, sText;
				lock( m_oCaptchas )
				{
					sNewRandom = m_oRandom.Next( 100000000, 999999999 ).ToString();
					sText = string.Empty;
					for( int iI = 0; iI < 5; iI++ ) sText += (char)( 'a' + m_oRandom.Next( 26 ) );
					m_oCaptchas[sNewRandom] = sText;
				}
				// The image address keeps a bare '&', as the site wrote it, so that every DOM reads the
				// same src.
				sbHtml.Append( "<form action=\"keyword-suggestion-tool.html\" method=\"get\"><p>Please type the letters you see to continue.</p>\n" );
				sbHtml.Append( "<img id=\"captchas.net\" src=\"http://image.captchas.net/?client=wordtracker&random=" + sNewRandom + "\" width=\"180\" height=\"60\" alt=\"captcha\">\n" );
				sbHtml.Append( "<input type=\"hidden\" name=\"random\" value=\"" + sNewRandom + "\">\n" );
				sbHtml.Append( "<input type=\"hidden\" name=\"seed\" value=\"" + CWebData.sHtml( sSeed ) + "\">\n" );
				sbHtml.Append( "<input type=\"text\" name=\"password\"><input type=\"submit\" value=\"Continue\"></form>\n" );
			}
			else
			{
				sbHtml.Append( "<h2>Keyword suggestions for " + CWebData.sHtml( sSeed ) + "</h2>\n" );
				sbHtml.Append( "<table class=\"results\"><thead><tr><th>Searches</th><th>Keyword</th></tr></thead>\n<tbody>\n" );
				List<XmlElement> oaKeywords = m_oData.oaKeywordsFor( sSeed, false );
				if( oaKeywords.Count == 0 ) oaKeywords = m_oData.oaKeywordsFor( sSeed, true );
				foreach( XmlElement oKeyword in oaKeywords )
				{
					string sText = CWebData.sAttr( oKeyword, "text", "" );
					sbHtml.Append( "<tr><td>" + CWebData.iAttr( oKeyword, "searches", 0 ) + "</td><td><a href=\"keyword-suggestion-tool.html?seed=" +
						HttpUtility.UrlEncode( sText ) + "\">" + CWebData.sHtml( sText ) + "</a></td></tr>\n" );
				}
				sbHtml.Append( "</tbody>\n</table>\n" );
			}
			sbHtml.Append( "</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}

		private CHttpResponse oCaptchaImage( string a_sRandom )
		{
			string sText;
			lock( m_oCaptchas )
			{
				if( !m_oCaptchas.TryGetValue( a_sRandom, out sText ) ) return CHttpResponse.oNotFound( "no captcha " + a_sRandom );
			}
			return CHttpResponse.oBytes( CImages.baCaptcha( sText, a_sRandom.GetHashCode() ), "image/png" );
		}

		/// <summary>The captcha text of a random, for tests that play the user typing it.</summary>
		public string sCaptchaText( string a_sRandom )
		{
			lock( m_oCaptchas )
			{
				string sText;
				return m_oCaptchas.TryGetValue( a_sRandom, out sText ) ? sText : null;
			}
		}
		#endregion

		#region Overture
		/// <summary>
		/// The search inventory: one row a keyword holding the term, with its count (the keyword's
		/// overture attribute, else its searches) in a verdana cell and its name in a linked cell.
		/// </summary>
		private CHttpResponse oOverture( string a_sTerm )
		{
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>Keyword Selector Tool</title></head><body>\n" );
			sbHtml.Append( "<table border=0 cellpadding=1 cellspacing=0 bgcolor=#FFFFFF width=270>\n" );
			sbHtml.Append( "<tr bgcolor=#333333><td><font face=\"verdana,sans-serif\" size=2 color=E8E8E8>Count</font></td><td><font face=\"verdana,sans-serif\" size=2 color=E8E8E8>Search Term</font></td></tr>\n" );
			foreach( XmlElement oKeyword in m_oData.oaKeywordsFor( a_sTerm, false ) )
			{
				string sText = CWebData.sAttr( oKeyword, "text", "" );
				int iCount = CWebData.iAttr( oKeyword, "overture", CWebData.iAttr( oKeyword, "searches", 0 ) );
				sbHtml.Append( "<tr bgcolor=\"#F4F4F4\"><td><font face=\"verdana,sans-serif\" size=1>&nbsp;" + iCount + "</td><td>&nbsp;<a href=\"/d/searchinventory/suggestion/?term=" +
					HttpUtility.UrlEncode( sText ) + "\"><font face=\"verdana,sans-serif\" size=1 color=#000000>" + CWebData.sHtml( sText ) + "</a></td></tr>\n" );
			}
			sbHtml.Append( "</table>\n</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}
		#endregion

		#region AdWords
		/// <summary>
		/// The traffic estimator: one row a posted keyword with its CPC, position, clicks and cost
		/// a day ranges ("$min - $max"); a keyword that the data does not price gets "-" cells.
		/// </summary>
		private CHttpResponse oTrafficEstimator( CHttpRequest a_oRequest )
		{
			string sKeywords = a_oRequest.sParam( "keywords" ) ?? "";
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>Traffic Estimator</title></head><body>\n<table class=\"estimates\">\n" );
			sbHtml.Append( "<tr><th>Keywords</th><th>Estimated CPC</th><th>Estimated Ad Positions</th><th>Estimated Clicks / Day</th><th>Estimated Cost / Day</th></tr>\n" );
			foreach( string sLine in sKeywords.Split( '\n' ) )
			{
				string sKeyword = sLine.Trim();
				if( sKeyword.Length == 0 ) continue;
				XmlElement oKeyword = m_oData.oKeyword( sKeyword );
				sbHtml.Append( "<tr><td>" + CWebData.sHtml( sKeyword ) + "</td>" );
				if( oKeyword == null || !oKeyword.HasAttribute( "cpcMin" ) )
					sbHtml.Append( "<td>-</td><td>-</td><td>-</td><td>-</td>" );
				else
				{
					double dCpcMin = CWebData.dAttr( oKeyword, "cpcMin", 0 ), dCpcMax = CWebData.dAttr( oKeyword, "cpcMax", dCpcMin );
					int iClicksMin = CWebData.iAttr( oKeyword, "clicksMin", 0 ), iClicksMax = CWebData.iAttr( oKeyword, "clicksMax", iClicksMin );
					sbHtml.Append( "<td>" + sMoney( dCpcMin ) + " - " + sMoney( dCpcMax ) + "</td>" );
					sbHtml.Append( "<td>" + CWebData.iAttr( oKeyword, "positionMin", 1 ) + " - " + CWebData.iAttr( oKeyword, "positionMax", 3 ) + "</td>" );
					sbHtml.Append( "<td>" + iClicksMin + " - " + iClicksMax + "</td>" );
					sbHtml.Append( "<td>" + sMoney( dCpcMin * iClicksMin ) + " - " + sMoney( dCpcMax * iClicksMax ) + "</td>" );
				}
				sbHtml.Append( "</tr>\n" );
			}
			sbHtml.Append( "</table>\n</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}

		private static string sMoney( double a_dValue ) { return "$" + a_dValue.ToString( "#,0.00", CultureInfo.InvariantCulture ); }

		private CHttpResponse oAdWordsHome()
		{
			StringBuilder sbHtml = new StringBuilder();
			sbHtml.Append( "<html><head><title>Google AdWords</title></head><body>\n<h1>Google AdWords</h1>\n" );
			sbHtml.Append( "<form action=\"/select/TrafficEstimatorSandbox\" method=\"post\"><textarea name=\"keywords\"></textarea><input type=\"submit\" value=\"Get Estimates\"></form>\n" );
			sbHtml.Append( "</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}
		#endregion
	}
}
