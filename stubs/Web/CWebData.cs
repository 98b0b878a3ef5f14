// Stands in for: the internet's content. The run's data file (sites, keywords, articles, news,
// accounts, ...) and what clients stored through the stand-in (accounts signed up, posted blog
// entries, pings, subscriptions, leads, password reminders).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace StubWeb
{
	public class CWebData
	{
		private XmlDocument m_oDoc = new XmlDocument();
		private Dictionary<string, CAccount> m_oAccounts = new Dictionary<string, CAccount>( StringComparer.OrdinalIgnoreCase );
		private int m_iNextUserId = 1000;
		private object m_oLock = new object();

		public List<string> oaSentPasswords = new List<string>();
		public List<NameValueCollection> oaSubscriptions = new List<NameValueCollection>();
		public List<NameValueCollection> oaLeads = new List<NameValueCollection>();
		public List<string> oaPings = new List<string>();
		public List<string> oaBlogEntries = new List<string>();

		public CWebData( string a_sDataFile )
		{
			m_oDoc.XmlResolver = null;
			m_oDoc.Load( a_sDataFile );
			foreach( XmlElement oElement in oaElements( "/web/accounts/account" ) )
			{
				CAccount oAccount = new CAccount();
				oAccount.iUserId = iAttr( oElement, "userId", 0 );
				oAccount.sUsername = sAttr( oElement, "username", "" );
				oAccount.sPassword = sAttr( oElement, "password", "" );
				oAccount.sFirstName = sAttr( oElement, "firstName", "" );
				oAccount.sLastName = sAttr( oElement, "lastName", "" );
				oAccount.sToolbarId = sAttr( oElement, "toolbarId", "" );
				oAccount.sClickbankId = sAttr( oElement, "clickbankId", "" );
				oAccount.sAffiliateProductIds = sAttr( oElement, "productIds", "" );
				oAccount.sUpsellProductId = sAttr( oElement, "upsellProductId", "" );
				oAccount.iAffiliateRawClicks = iAttr( oElement, "rawClicks", 0 );
				oAccount.iAffiliateUniqueClicks = iAttr( oElement, "uniqueClicks", 0 );
				oAccount.iAffiliateConversion = iAttr( oElement, "conversion", 0 );
				XmlElement oAd = (XmlElement)oElement.SelectSingleNode( "sponsoredAd" );
				if( oAd != null )
				{
					oAccount.bSponsoredAdEnabled = sAttr( oAd, "enabled", "false" ).ToLowerInvariant() == "true";
					oAccount.sSponsoredAdText = oAd.InnerText.Trim();
					oAccount.sSponsoredAdLink = sAttr( oAd, "link", "" );
					oAccount.iSponsoredAdStatus = iAttr( oAd, "status", 0 );
					oAccount.iSponsoredAdClicks = iAttr( oAd, "clicks", 0 );
					oAccount.iSponsoredAdCreditTier1 = iAttr( oAd, "creditTier1", 0 );
					oAccount.iSponsoredAdCreditTier2 = iAttr( oAd, "creditTier2", 0 );
				}
				m_oAccounts[oAccount.sUsername] = oAccount;
				if( oAccount.iUserId >= m_iNextUserId ) m_iNextUserId = oAccount.iUserId + 1;
			}
		}

		public XmlDocument oDoc { get { return m_oDoc; } }

		public object oLock { get { return m_oLock; } }

		#region accounts
		public CAccount oAccount( string a_sUsername )
		{
			lock( m_oLock )
			{
				CAccount oAccount;
				return a_sUsername != null && m_oAccounts.TryGetValue( a_sUsername, out oAccount ) ? oAccount : null;
			}
		}

		public CAccount oAccountById( int a_iUserId )
		{
			lock( m_oLock )
			{
				foreach( CAccount oAccount in m_oAccounts.Values )
					if( oAccount.iUserId == a_iUserId ) return oAccount;
				return null;
			}
		}

		/// <summary>Adds the account under a new user id, or returns null when the name is taken.</summary>
		public CAccount oSignUp( string a_sUsername, string a_sPassword, string a_sFirstName, string a_sLastName, string a_sToolbarId )
		{
			lock( m_oLock )
			{
				if( m_oAccounts.ContainsKey( a_sUsername ) ) return null;
				CAccount oAccount = new CAccount();
				oAccount.iUserId = m_iNextUserId++;
				oAccount.sUsername = a_sUsername;
				oAccount.sPassword = a_sPassword;
				oAccount.sFirstName = a_sFirstName;
				oAccount.sLastName = a_sLastName;
				oAccount.sToolbarId = string.IsNullOrEmpty( a_sToolbarId ) ? Guid.NewGuid().ToString( "N" ) : a_sToolbarId;
				m_oAccounts[a_sUsername] = oAccount;
				return oAccount;
			}
		}

		public List<CAccount> oaAccounts { get { lock( m_oLock ) { return new List<CAccount>( m_oAccounts.Values ); } } }
		#endregion

		#region lookups
		public List<XmlElement> oaElements( string a_sXPath )
		{
			List<XmlElement> oaResult = new List<XmlElement>();
			foreach( XmlNode oNode in m_oDoc.SelectNodes( a_sXPath ) )
				if( oNode is XmlElement ) oaResult.Add( (XmlElement)oNode );
			return oaResult;
		}

		public XmlElement oElement( string a_sXPath ) { return m_oDoc.SelectSingleNode( a_sXPath ) as XmlElement; }

		/// <summary>The site of the host, with or without its "www.".</summary>
		public XmlElement oSite( string a_sHost )
		{
			if( string.IsNullOrEmpty( a_sHost ) ) return null;
			string sBare = sBareHost( a_sHost );
			foreach( XmlElement oSite in oaElements( "/web/sites/site" ) )
				if( sBareHost( sAttr( oSite, "host", "" ) ) == sBare ) return oSite;
			return null;
		}

		/// <summary>The page of the site at the path ("/" and "" are the same page).</summary>
		public XmlElement oPage( XmlElement a_oSite, string a_sPath )
		{
			if( a_oSite == null ) return null;
			string sPath = string.IsNullOrEmpty( a_sPath ) ? "/" : a_sPath;
			foreach( XmlElement oPage in a_oSite.SelectNodes( "page" ) )
				if( string.Equals( sAttr( oPage, "path", "/" ), sPath, StringComparison.OrdinalIgnoreCase ) ) return oPage;
			return null;
		}

		public XmlElement oKeyword( string a_sText )
		{
			string sWanted = sNormalize( a_sText );
			foreach( XmlElement oKeyword in oaElements( "/web/keywords/keyword" ) )
				if( sNormalize( sAttr( oKeyword, "text", "" ) ) == sWanted ) return oKeyword;
			return null;
		}

		/// <summary>
		/// Keywords of the data that hold every word of the seed, the most searched first; with
		/// a_bAnyWord, those that share any word with it.
		/// </summary>
		public List<XmlElement> oaKeywordsFor( string a_sSeed, bool a_bAnyWord )
		{
			string[] saSeed = saWords( a_sSeed );
			List<XmlElement> oaResult = new List<XmlElement>();
			if( saSeed.Length == 0 ) return oaResult;
			foreach( XmlElement oKeyword in oaElements( "/web/keywords/keyword" ) )
			{
				List<string> oaWords = new List<string>( saWords( sAttr( oKeyword, "text", "" ) ) );
				int iShared = 0;
				foreach( string sWord in saSeed ) if( oaWords.Contains( sWord ) ) iShared++;
				if( a_bAnyWord ? iShared > 0 : iShared == saSeed.Length ) oaResult.Add( oKeyword );
			}
			oaResult.Sort( delegate( XmlElement oA, XmlElement oB ) { return iAttr( oB, "searches", 0 ).CompareTo( iAttr( oA, "searches", 0 ) ); } );
			return oaResult;
		}
		#endregion

		#region helpers
		public static string sBareHost( string a_sHost )
		{
			string sHost = a_sHost.ToLowerInvariant();
			return sHost.StartsWith( "www." ) ? sHost.Substring( 4 ) : sHost;
		}

		public static string sNormalize( string a_sText )
		{
			return string.Join( " ", saWords( a_sText ) );
		}

		/// <summary>Lower-case words of the text; search operators and punctuation dropped.</summary>
		public static string[] saWords( string a_sText )
		{
			if( a_sText == null ) return new string[0];
			List<string> oaWords = new List<string>();
			foreach( string sWord in Regex.Split( a_sText.ToLowerInvariant(), @"[^\p{L}\p{N}]+" ) )
				if( sWord.Length > 0 ) oaWords.Add( sWord );
			return oaWords.ToArray();
		}

		public static string sAttr( XmlElement a_oElement, string a_sName, string a_sDefault )
		{
			if( a_oElement == null || !a_oElement.HasAttribute( a_sName ) ) return a_sDefault;
			return a_oElement.GetAttribute( a_sName );
		}

		public static int iAttr( XmlElement a_oElement, string a_sName, int a_iDefault )
		{
			int iValue;
			return int.TryParse( sAttr( a_oElement, a_sName, "" ), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue ) ? iValue : a_iDefault;
		}

		public static double dAttr( XmlElement a_oElement, string a_sName, double a_dDefault )
		{
			double dValue;
			return double.TryParse( sAttr( a_oElement, a_sName, "" ), NumberStyles.Float, CultureInfo.InvariantCulture, out dValue ) ? dValue : a_dDefault;
		}

		public static string sXml( string a_sText ) { return System.Security.SecurityElement.Escape( a_sText ?? "" ); }

		public static string sHtml( string a_sText ) { return System.Web.HttpUtility.HtmlEncode( a_sText ?? "" ); }
		#endregion
	}
}
