// Stands in for: the toolbar's account service (toolbarqueries.calvolio.com and
// queries.toolbar.example, ?pg=query|signup|send_password|set_referrer|upsell_link), read by
// CToolbarQueryPlugin: it keeps the accounts that sign up, answers query with the account's
// UserId and affiliate figures, the latest versions and the ads (Ads / UserSponsoredAd as
// 004's CAds / CUserSponsoredAd read them) and stores what query sends. Also the lead
// subscription page (www.leads-subscription.example) and the vendor's toolbar page
// (www.calvolio.com/toolbar) that sign-up and the menus open.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Xml;

namespace StubWeb
{
	public class CAccountHandler : IHostHandler
	{
		private CWebData m_oData = null;

		public CAccountHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost )
		{
			return a_sHost == "toolbarqueries.calvolio.com" || a_sHost == "queries.toolbar.example" ||
				a_sHost == "www.leads-subscription.example" || a_sHost == "leads-subscription.example" ||
				a_sHost == "www.calvolio.com" || a_sHost == "calvolio.com";
		}

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			string sPage = a_oRequest.sParam( "pg" );
			if( a_oRequest.sBareHost == "leads-subscription.example" )
				return sPage == "leads_subscription" ? oLead( a_oRequest ) : null;
			if( a_oRequest.sBareHost == "calvolio.com" )
				return a_oRequest.sPath.TrimEnd( '/' ) == "/toolbar" ? oToolbarPage() : null;
			if( a_oRequest.sPath != "/" && a_oRequest.sPath != "/default.aspx" ) return null;
			switch( sPage )
			{
				case "query": return oQuery( a_oRequest );
				case "signup": return oSignup( a_oRequest );
				case "send_password": return oSendPassword( a_oRequest );
				case "set_referrer": return oSetReferrer( a_oRequest );
				case "upsell_link": return oUpsellLink( a_oRequest );
			}
			return null;
		}

		private static string sElement( string a_sName, object a_oValue )
		{
			return "<" + a_sName + ">" + CWebData.sXml( Convert.ToString( a_oValue ) ) + "</" + a_sName + ">";
		}

		private static string sCData( string a_sName, string a_sValue )
		{
			return "<" + a_sName + "><![CDATA[" + ( a_sValue ?? "" ).Replace( "]]>", "]]]]><![CDATA[>" ) + "]]></" + a_sName + ">";
		}

		/// <summary>The account of the username when the password is its own, else null.</summary>
		private CAccount oSignedIn( CHttpRequest a_oRequest )
		{
			CAccount oAccount = m_oData.oAccount( a_oRequest.sParam( "username" ) );
			if( oAccount == null || oAccount.sPassword != ( a_oRequest.sParam( "password" ) ?? "" ) ) return null;
			return oAccount;
		}

		#region query
		/// <summary>
		/// query: stores the flags sent (clickbankid, adproductid, UpsellProductId,
		/// UserSponAd*), then answers the account's figures (UserId 0 with a Status / Comments
		/// message when the username or password is wrong), the versions and the ads.
		/// </summary>
		private CHttpResponse oQuery( CHttpRequest a_oRequest )
		{
			CAccount oAccount = oSignedIn( a_oRequest );
			StringBuilder sbXml = new StringBuilder();
			sbXml.Append( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ToolbarQuery>" );
			bool bAffiliateAds = a_oRequest.sParam( "affads" ) == "1";
			if( oAccount == null )
			{
				string sUsername = a_oRequest.sParam( "username" ) ?? "";
				sbXml.Append( sElement( "Status", "Failed" ) );
				sbXml.Append( sElement( "Comments", sUsername.Length == 0 ? "No username was given." : "Wrong username and/or password." ) );
				sbXml.Append( sElement( "UserId", 0 ) );
			}
			else
			{
				lock( m_oData.oLock )
				{
					Store( oAccount, a_oRequest );
					sbXml.Append( sElement( "Status", "Success" ) );
					sbXml.Append( sElement( "Comments", "Welcome back, " + ( oAccount.sFirstName.Length > 0 ? oAccount.sFirstName : oAccount.sUsername ) + "." ) );
					sbXml.Append( sElement( "UserId", oAccount.iUserId ) );
					sbXml.Append( sElement( "ToolbarId", oAccount.sToolbarId ) );
					sbXml.Append( sElement( "ClickbankId", oAccount.sClickbankId ) );
					sbXml.Append( sElement( "AffiliateProductIds", oAccount.sAffiliateProductIds ) );
					sbXml.Append( sElement( "UpsellProductId", oAccount.sUpsellProductId ) );
					if( a_oRequest.sParam( "statistics" ) == "1" )
					{
						sbXml.Append( sElement( "AffiliateRawClicks", oAccount.iAffiliateRawClicks ) );
						sbXml.Append( sElement( "AffiliateUniqueClicks", oAccount.iAffiliateUniqueClicks ) );
						sbXml.Append( sElement( "AffiliateConversion", oAccount.iAffiliateConversion ) );
					}
					sbXml.Append( "<UserSponsoredAd>" + sCData( "UserSponsoredAdText", oAccount.sSponsoredAdText ) + sCData( "UserSponsoredAdLink", oAccount.sSponsoredAdLink ) +
						sCData( "UserSponsoredAdEnabled", oAccount.bSponsoredAdEnabled.ToString() ) + sCData( "UserSponsoredAdstatus", oAccount.iSponsoredAdStatus.ToString() ) +
						sCData( "UserSponsoredAdClicks", oAccount.iSponsoredAdClicks.ToString() ) + sCData( "UserSponsoredAdCreditTier1", oAccount.iSponsoredAdCreditTier1.ToString() ) +
						sCData( "UserSponsoredAdCreditTier2", oAccount.iSponsoredAdCreditTier2.ToString() ) + "</UserSponsoredAd>" );
				}
			}
			AppendVersions( sbXml );
			if( bAffiliateAds && oAccount != null ) AppendAds( sbXml, oaAffiliateAds( oAccount ) );
			else AppendAds( sbXml, oaEditorsPicks() );
			sbXml.Append( "</ToolbarQuery>" );
			return CHttpResponse.oXml( sbXml.ToString() );
		}

		private static void Store( CAccount a_oAccount, CHttpRequest a_oRequest )
		{
			if( a_oRequest.sParam( "clickbankid" ) != null ) a_oAccount.sClickbankId = a_oRequest.sParam( "clickbankid" );
			if( a_oRequest.sParam( "adproductid" ) != null ) a_oAccount.sAffiliateProductIds = a_oRequest.sParam( "adproductid" );
			if( a_oRequest.sParam( "UpsellProductId" ) != null ) a_oAccount.sUpsellProductId = a_oRequest.sParam( "UpsellProductId" );
			string sEnabled = a_oRequest.sParam( "UserSponAdEnabled" );
			if( sEnabled != null )
			{
				string sText = a_oRequest.sParam( "UserSponAdTitle" ) ?? "";
				string sLink = a_oRequest.sParam( "UserSponAdLink" ) ?? "";
				// A changed ad waits for review again, as a new one does.
				if( sText != a_oAccount.sSponsoredAdText || sLink != a_oAccount.sSponsoredAdLink ) a_oAccount.iSponsoredAdStatus = 0;
				a_oAccount.bSponsoredAdEnabled = string.Equals( sEnabled, "true", StringComparison.OrdinalIgnoreCase );
				a_oAccount.sSponsoredAdText = sText;
				a_oAccount.sSponsoredAdLink = sLink;
			}
			int iVersion;
			if( int.TryParse( a_oRequest.sParam( "verid" ), out iVersion ) ) a_oAccount.iLastVersionId = iVersion;
			a_oAccount.sLastOs = a_oRequest.sParam( "os" ) ?? a_oAccount.sLastOs;
			a_oAccount.dtLastQuery = DateTime.Now;
		}

		/// <summary>
		/// The versions of the data's toolbar element: published (versionId, versionCode) and
		/// auto-update (autoupdateVersionId / Code, else the published ones), and the same for the
		/// keywords package (epk...).
		/// </summary>
		private void AppendVersions( StringBuilder a_sbXml )
		{
			XmlElement oToolbar = m_oData.oElement( "/web/toolbar" );
			if( oToolbar == null ) return;
			string sId = CWebData.sAttr( oToolbar, "versionId", "0" ), sCode = CWebData.sAttr( oToolbar, "versionCode", "" );
			a_sbXml.Append( sElement( "LatestPublishedVersionId", sId ) );
			a_sbXml.Append( sElement( "LatestPublishedVersionCode", sCode ) );
			a_sbXml.Append( sElement( "LatestAutoupdateVersionId", CWebData.sAttr( oToolbar, "autoupdateVersionId", sId ) ) );
			a_sbXml.Append( sElement( "LatestAutoupdateVersionCode", CWebData.sAttr( oToolbar, "autoupdateVersionCode", sCode ) ) );
			a_sbXml.Append( sElement( "DownloadUrl", CWebData.sAttr( oToolbar, "downloadUrl", "" ) ) );
			string sEpkId = CWebData.sAttr( oToolbar, "epkVersionId", "0" ), sEpkCode = CWebData.sAttr( oToolbar, "epkVersionCode", "" );
			a_sbXml.Append( sElement( "LatestPublishedVersionEpkId", sEpkId ) );
			a_sbXml.Append( sElement( "LatestPublishedVersionEpkCode", sEpkCode ) );
			a_sbXml.Append( sElement( "LatestAutoupdateVersionEpkId", CWebData.sAttr( oToolbar, "epkAutoupdateVersionId", sEpkId ) ) );
			a_sbXml.Append( sElement( "LatestAutoupdateVersionEpkCode", CWebData.sAttr( oToolbar, "epkAutoupdateVersionCode", sEpkCode ) ) );
			a_sbXml.Append( sElement( "EpkDownloadUrl", CWebData.sAttr( oToolbar, "epkDownloadUrl", "" ) ) );
		}

		/// <summary>Editor's Picks: the data's toolbar/ad elements, in order.</summary>
		private List<string[]> oaEditorsPicks()
		{
			List<string[]> oaAds = new List<string[]>();
			foreach( XmlElement oAd in m_oData.oaElements( "/web/toolbar/ad" ) )
				oaAds.Add( new string[] { CWebData.sAttr( oAd, "productId", "" ), CWebData.sAttr( oAd, "title", "" ), oAd.InnerText.Trim(), CWebData.sAttr( oAd, "link", "" ) } );
			return oaAds;
		}

		/// <summary>
		/// The affiliate's ads: the data's products named in the account's product ids, each
		/// linked through the affiliate's ClickBank hop link when it has a ClickBank id.
		/// </summary>
		private List<string[]> oaAffiliateAds( CAccount a_oAccount )
		{
			List<string[]> oaAds = new List<string[]>();
			foreach( string sId in a_oAccount.sAffiliateProductIds.Split( new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries ) )
			{
				XmlElement oProduct = null;
				foreach( XmlElement oCandidate in m_oData.oaElements( "/web/products/product" ) )
					if( string.Equals( CWebData.sAttr( oCandidate, "id", "" ), sId, StringComparison.OrdinalIgnoreCase ) ) oProduct = oCandidate;
				if( oProduct == null ) continue;
				string sLink = a_oAccount.sClickbankId.Length > 0 ? "http://" + a_oAccount.sClickbankId + "." + sId + ".hop.clickbank.net" : CWebData.sAttr( oProduct, "link", "" );
				oaAds.Add( new string[] { sId, CWebData.sAttr( oProduct, "title", "" ), oProduct.InnerText.Trim(), sLink } );
			}
			return oaAds;
		}

		private static void AppendAds( StringBuilder a_sbXml, List<string[]> a_oaAds )
		{
			a_sbXml.Append( "<Ads Count=\"" + a_oaAds.Count + "\">" );
			for( int iI = 0; iI < a_oaAds.Count; iI++ )
			{
				a_sbXml.Append( "<Ad Order=\"" + ( iI + 1 ) + "\" AdProductId=\"" + CWebData.sXml( a_oaAds[iI][0] ) + "\">" );
				a_sbXml.Append( sCData( "Title", a_oaAds[iI][1] ) + sCData( "Description", a_oaAds[iI][2] ) + sCData( "Link", a_oaAds[iI][3] ) );
				a_sbXml.Append( "</Ad>" );
			}
			a_sbXml.Append( "</Ads>" );
		}
		#endregion

		#region signup, password, referrer, upsell
		private CHttpResponse oStatus( string a_sStatus, int a_iUserId, string a_sComments )
		{
			return CHttpResponse.oXml( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ToolbarQuery>" + sElement( "Status", a_sStatus ) + sElement( "UserId", a_iUserId ) +
				sElement( "Comments", a_sComments ) + "</ToolbarQuery>" );
		}

		private CHttpResponse oSignup( CHttpRequest a_oRequest )
		{
			string sUsername = ( a_oRequest.sParam( "username" ) ?? "" ).Trim();
			string sPassword = a_oRequest.sParam( "password" ) ?? "";
			if( sUsername.Length == 0 || sPassword.Length == 0 ) return oStatus( "Failed", 0, "Please enter a username and a password." );
			CAccount oAccount = m_oData.oSignUp( sUsername, sPassword, a_oRequest.sParam( "fname" ) ?? "", a_oRequest.sParam( "lname" ) ?? "", a_oRequest.sParam( "toolbarid" ) );
			if( oAccount == null ) return oStatus( "Failed", 0, "The username " + sUsername + " is already taken." );
			return oStatus( "Success", oAccount.iUserId, "Your account " + sUsername + " was created." );
		}

		private CHttpResponse oSendPassword( CHttpRequest a_oRequest )
		{
			string sUsername = a_oRequest.sParam( "username" ) ?? "";
			CAccount oAccount = m_oData.oAccount( sUsername );
			if( oAccount == null ) return oStatus( "Failed", 0, "There is no account " + sUsername + "." );
			lock( m_oData.oLock ) m_oData.oaSentPasswords.Add( oAccount.sUsername );
			return oStatus( "Success", oAccount.iUserId, "Your password was sent to " + oAccount.sUsername + "." );
		}

		/// <summary>
		/// Records where the signed-in account came from (the Referer, or ref) and sets the
		/// referrer cookie.
		/// </summary>
		private CHttpResponse oSetReferrer( CHttpRequest a_oRequest )
		{
			CAccount oAccount = oSignedIn( a_oRequest );
			if( oAccount == null ) return CHttpResponse.oHtml( "<html><body><p>Wrong username and/or password.</p></body></html>" );
			string sReferrer = a_oRequest.sParam( "ref" ) ?? a_oRequest.oHeaders["Referer"] ?? "";
			lock( m_oData.oLock ) oAccount.sReferrer = sReferrer;
			CHttpResponse oResponse = CHttpResponse.oHtml( "<html><body><p>Referrer of " + CWebData.sHtml( oAccount.sUsername ) + ": " + CWebData.sHtml( sReferrer ) + "</p></body></html>" );
			oResponse.AddHeader( "Set-Cookie", "referrer=" + oAccount.iUserId + "; path=/" );
			return oResponse;
		}

		/// <summary>
		/// Sends the user to the upsell product of the account (its UpsellProductId among the
		/// data's products, through its ClickBank hop link), else to the toolbar's upsellLink.
		/// </summary>
		private CHttpResponse oUpsellLink( CHttpRequest a_oRequest )
		{
			int iUserId;
			int.TryParse( a_oRequest.sParam( "uid" ), out iUserId );
			CAccount oAccount = m_oData.oAccountById( iUserId );
			if( oAccount == null ) return CHttpResponse.oNotFound( "no user " + a_oRequest.sParam( "uid" ) );
			if( oAccount.sUpsellProductId.Length > 0 )
			{
				foreach( XmlElement oProduct in m_oData.oaElements( "/web/products/product" ) )
				{
					if( CWebData.sAttr( oProduct, "id", "" ) != oAccount.sUpsellProductId ) continue;
					if( oAccount.sClickbankId.Length > 0 ) return CHttpResponse.oRedirect( "http://" + oAccount.sClickbankId + "." + oAccount.sUpsellProductId + ".hop.clickbank.net" );
					return CHttpResponse.oRedirect( CWebData.sAttr( oProduct, "link", "" ) );
				}
			}
			string sLink = CWebData.sAttr( m_oData.oElement( "/web/toolbar" ), "upsellLink", "" );
			return sLink.Length > 0 ? CHttpResponse.oRedirect( sLink ) : CHttpResponse.oNotFound( "no upsell for user " + iUserId );
		}

		/// <summary>Keeps the lead (the 1OS_Sub_* fields) and sends the browser on to its redirect.</summary>
		private CHttpResponse oLead( CHttpRequest a_oRequest )
		{
			NameValueCollection oLead = new NameValueCollection();
			foreach( string sKey in a_oRequest.oQuery.AllKeys )
				if( sKey != null && sKey.StartsWith( "1OS_Sub_" ) ) oLead[sKey] = a_oRequest.oQuery[sKey];
			if( ( oLead["1OS_Sub_Email"] ?? "" ).IndexOf( '@' ) <= 0 )
				return CHttpResponse.oHtml( "<html><body><p>An Error Occurred: the e-mail address is not valid.</p></body></html>" );
			lock( m_oData.oLock ) m_oData.oaLeads.Add( oLead );
			string sRedirect = oLead["1OS_Sub_Redirect"];
			if( !string.IsNullOrEmpty( sRedirect ) ) return CHttpResponse.oRedirect( sRedirect );
			return CHttpResponse.oHtml( "<html><body><p>Thank you, " + CWebData.sHtml( oLead["1OS_Sub_FirstName"] ?? "" ) + ".</p></body></html>" );
		}

		private CHttpResponse oToolbarPage()
		{
			XmlElement oToolbar = m_oData.oElement( "/web/toolbar" );
			string sCode = CWebData.sAttr( oToolbar, "versionCode", "" );
			string sDownload = CWebData.sAttr( oToolbar, "downloadUrl", "" );
			return CHttpResponse.oHtml( "<html><head><title>TalneBex Toolbar</title></head><body>\n<h1>TalneBex Toolbar " + CWebData.sHtml( sCode ) + "</h1>\n" +
				( sDownload.Length > 0 ? "<p><a href=\"" + CWebData.sHtml( sDownload ) + "\">Download version " + CWebData.sHtml( sCode ) + "</a></p>\n" : "" ) + "</body></html>" );
		}
		#endregion
	}
}
