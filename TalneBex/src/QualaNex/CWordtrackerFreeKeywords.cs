using System;
using System.Web;
using System.Windows.Forms;

namespace QualaNex
{
	/// <summary>
	/// http://freekeywords.wordtracker.com/
	/// </summary>
	public class CWordtrackerFreeKeywords : CKeywords
	{
		#region private members

		private string m_sCaptchaRandom = string.Empty;

		private callbackCollectKeywords m_callbackCollectKeywords = null;
		private WebBrowser m_oWebBrowser = new WebBrowser();

		#endregion

		public CWordtrackerFreeKeywords()
		{
			//
			// custom initialization of web browser events
			//
			m_oWebBrowser.DocumentCompleted +=
				new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler( this.WebBrowser_DocumentCompleted );
		}

		#region public methods

		public void Request( string a_sKeyword, callbackCollectKeywords a_callbackWordtrackerFreeKeywords )
		{
			//
			// create all variables we need
			//
			m_callbackCollectKeywords = a_callbackWordtrackerFreeKeywords;

			SetRootKeyword( a_sKeyword );
			string sUrl = @"http://freekeywords.wordtracker.com/keyword-suggestion-tool.html?seed=~~KEYWORD~~&adult_filter=remove_offensive&suggest=Hit+Me";
			// The keyword is URL-encoded for the query string, spaces as '+'.
			sUrl = sUrl.Replace( "~~KEYWORD~~", HttpUtility.UrlEncode( sRootKeyword ) );

			//
			// request the page
			//
			m_oWebBrowser.Navigate( sUrl );
		}

		protected void WebBrowser_DocumentCompleted( object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e )
		{
			//
			// check if we have a captcha
			//
			HtmlElement oDivHcaptcha = m_oWebBrowser.Document.GetElementById( "captchas.net" );
			// If a captcha page appears, only the random token is stored. The callback is not
			// invoked until NavigateAfterCaptcha loads the results.
			if( oDivHcaptcha != null )
			{
				//
				// we have a captcha - continue
				//	<input type=hidden name=random value=VAxTypNuimX5bYS3HvM8l06no9Q >
				//
				HtmlElementCollection oInputs = m_oWebBrowser.Document.GetElementsByTagName( "input" );
				foreach( HtmlElement oInput in oInputs )
				{
					if( oInput.Name == "random" )
					{
						// we have the captcha element
						m_sCaptchaRandom = oInput.GetAttribute( "value" );
						break;
					}
				}
			}
			else

			//
			// we have keywords
			//
			try
			{
				//
				// get totals
				//	<tfoot> <tr> <td>Total: 23,607</td>
				//
				int iStart = 0;
				int iEnd = 0;
				iStart = m_oWebBrowser.DocumentText.IndexOf( "<tfoot>" );
				if( iStart < 0 )
					return;
				iStart = m_oWebBrowser.DocumentText.IndexOf( "<td>", iStart );
				iEnd = m_oWebBrowser.DocumentText.IndexOf( "</td>", iStart ); ;
				// Reads the first cell after <tfoot>, for example "Total: 23,607", which becomes
				// 23607.
				SetTotalSearches( Convert.ToInt32( libSystem.csText.sExtractNumber( m_oWebBrowser.DocumentText.Substring( iStart, iEnd - iStart ) ) ) );
				iStart = iEnd;

				//
				// get keywords
				//	<table class="leftmargin" width="100%">
				//	<tbody><tr align="center" bgcolor="#333c9f"><td align="center" colspan="2" height="26"><font color="#ffffff" size="1"><b>Keyword</b></font></td> 

				// find out keyword area
				int iMax = m_oWebBrowser.DocumentText.IndexOf( "</tbody>", iStart );

				// list of keywords
				while( iStart < iMax && iStart > 0 )
				{
					CKeyword oKeyword = new CKeyword();

					// count
					//	<td> 92,193</td>
					iStart = m_oWebBrowser.DocumentText.IndexOf( "<td>", iStart );
					// The loop stops at the first cell past </tbody> or when no more cells are
					// found.
					if( iStart > iMax || iStart < 0 )
						break;
					iEnd = m_oWebBrowser.DocumentText.IndexOf( "</td>", iStart );
					oKeyword.iSearches = Convert.ToInt32( libSystem.csText.sExtractNumber( m_oWebBrowser.DocumentText.Substring( iStart, iEnd - iStart ) ) );

					// keyword
					//	<td><a class="botlink" href="http://freekeywords.wordtracker.com/results/splash1.html?seed=Animation+designer" target="_blank">animation designer</a></td>
					iStart = m_oWebBrowser.DocumentText.IndexOf( @""">", iEnd );
					iEnd = m_oWebBrowser.DocumentText.IndexOf( "</a>", iStart );
					// Skips the two characters of "\">" to reach the anchor text.
					iStart += 2;
					oKeyword.sKeyword = m_oWebBrowser.DocumentText.Substring( iStart, iEnd - iStart );

					// add
					oKeywords.Add( oKeyword );
				}
			}
			finally
			{
				// The callback runs even when parsing throws, so callers may receive a partial
				// keyword list.
				m_callbackCollectKeywords( this );
			}
		}

		public void NavigateAfterCaptcha( string a_sCaptchaText )
		{
			string sUrl = @"http://freekeywords.wordtracker.com/keyword-suggestion-tool.html?password=~~PASSWORD~~&random=~~RANDOM~~&seed=~~KEYWORD~~";
			// Needs the token captured during the earlier captcha page. Otherwise the token
			// placeholder is replaced with an empty string.
			sUrl = sUrl.Replace( "~~RANDOM~~", m_sCaptchaRandom );
			sUrl = sUrl.Replace( "~~PASSWORD~~", a_sCaptchaText );
			sUrl = sUrl.Replace( "~~KEYWORD~~", HttpUtility.UrlEncode( sRootKeyword ) );

			//
			// request the page
			//
			m_oWebBrowser.Navigate( sUrl );
		}

		#endregion
	}
}
