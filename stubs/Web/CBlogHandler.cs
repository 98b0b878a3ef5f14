// Stands in for: the blog hosts' Atom APIs. Blog-City (xmlrpc.blog-city.com/rpc/index.cfm) and
// Blogger (https www.blogger.com/atom/) with Basic credentials, TypePad
// (www.typepad.com/t/atom/weblog) with a WSSE UsernameToken header: the GET lists the user's
// blogs (link rel service.post / alternate), a POST to a service.post link keeps the entry.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace StubWeb
{
	public class CBlogHandler : IHostHandler
	{
		private CWebData m_oData = null;
		private int m_iEntries = 0;

		public CBlogHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost )
		{
			return a_sHost == "xmlrpc.blog-city.com" || a_sHost == "www.blogger.com" || a_sHost == "blogger.com" || a_sHost == "www.typepad.com";
		}

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			string sService, sBase;
			if( a_oRequest.sHost == "xmlrpc.blog-city.com" && a_oRequest.sPath == "/rpc/index.cfm" ) { sService = "blogcity"; sBase = "http://xmlrpc.blog-city.com/rpc/index.cfm?blog="; }
			else if( a_oRequest.sBareHost == "blogger.com" && a_oRequest.sPath.StartsWith( "/atom" ) ) { sService = "blogger"; sBase = "https://www.blogger.com/atom/"; }
			else if( a_oRequest.sHost == "www.typepad.com" && a_oRequest.sPath.StartsWith( "/t/atom/weblog" ) ) { sService = "typepad"; sBase = "http://www.typepad.com/t/atom/weblog/blog_id="; }
			else return null;

			string sUser = sService == "typepad" ? sWsseUser( a_oRequest ) : sBasicUser( a_oRequest );
			if( sUser == null )
			{
				if( sService != "typepad" ) return CHttpResponse.oBasicChallenge( sService );
				CHttpResponse oChallenge = CHttpResponse.oStatus( 401, "Unauthorized", "WSSE authentication failed" );
				oChallenge.AddHeader( "WWW-Authenticate", "WSSE realm=\"TypePad\", profile=\"UsernameToken\"" );
				return oChallenge;
			}

			string sBlogId = a_oRequest.oQuery["blog"];
			if( sBlogId == null && sService == "blogger" && a_oRequest.sPath.Length > "/atom/".Length ) sBlogId = a_oRequest.sPath.Substring( "/atom/".Length ).Trim( '/' );
			if( sBlogId == null && sService == "typepad" )
			{
				Match oMatch = Regex.Match( a_oRequest.sPath, "blog_id=([^/]+)" );
				if( oMatch.Success ) sBlogId = oMatch.Groups[1].Value;
			}
			List<XmlElement> oaBlogs = new List<XmlElement>();
			foreach( XmlElement oBlog in m_oData.oaElements( "/web/blogs/blog" ) )
				if( CWebData.sAttr( oBlog, "service", "" ) == sService && string.Equals( CWebData.sAttr( oBlog, "username", "" ), sUser, StringComparison.OrdinalIgnoreCase ) )
					oaBlogs.Add( oBlog );

			if( a_oRequest.sMethod == "GET" && sBlogId == null ) return oBlogList( oaBlogs, sBase );
			XmlElement oTarget = oaBlogs.Find( delegate( XmlElement oBlog ) { return CWebData.sAttr( oBlog, "id", "" ) == sBlogId; } );
			if( oTarget == null ) return CHttpResponse.oNotFound( "no blog " + sBlogId + " of " + sUser );
			if( a_oRequest.sMethod != "POST" ) return oBlogList( new List<XmlElement> { oTarget }, sBase );
			return oPost( a_oRequest, sService, oTarget, sBase + sBlogId );
		}

		private string sBasicUser( CHttpRequest a_oRequest )
		{
			string sUser, sPassword;
			if( !a_oRequest.bBasicCredentials( out sUser, out sPassword ) ) return null;
			return bKnownUser( sUser, sPassword ) ? sUser : null;
		}

		private bool bKnownUser( string a_sUser, string a_sPassword )
		{
			foreach( XmlElement oBlog in m_oData.oaElements( "/web/blogs/blog" ) )
				if( string.Equals( CWebData.sAttr( oBlog, "username", "" ), a_sUser, StringComparison.OrdinalIgnoreCase ) && CWebData.sAttr( oBlog, "password", "" ) == a_sPassword ) return true;
			return false;
		}

		/// <summary>
		/// Checks X-WSSE: Base64(SHA1(nonce + Created + password)) must equal PasswordDigest, where
		/// nonce is the text of the Base64-decoded Nonce; returns the user or null.
		/// </summary>
		private string sWsseUser( CHttpRequest a_oRequest )
		{
			string sHeader = a_oRequest.oHeaders["X-WSSE"];
			if( sHeader == null ) return null;
			Dictionary<string, string> oFields = new Dictionary<string, string>();
			foreach( Match oMatch in Regex.Matches( sHeader, "(\\w+)=\"([^\"]*)\"" ) ) oFields[oMatch.Groups[1].Value] = oMatch.Groups[2].Value;
			string sUser, sDigest, sNonce, sCreated;
			if( !oFields.TryGetValue( "Username", out sUser ) || !oFields.TryGetValue( "PasswordDigest", out sDigest ) ||
				!oFields.TryGetValue( "Nonce", out sNonce ) || !oFields.TryGetValue( "Created", out sCreated ) ) return null;
			string sNonceText;
			try { sNonceText = Encoding.UTF8.GetString( Convert.FromBase64String( sNonce ) ); }
			catch( FormatException ) { sNonceText = sNonce; }
			foreach( XmlElement oBlog in m_oData.oaElements( "/web/blogs/blog" ) )
			{
				if( CWebData.sAttr( oBlog, "service", "" ) != "typepad" || !string.Equals( CWebData.sAttr( oBlog, "username", "" ), sUser, StringComparison.OrdinalIgnoreCase ) ) continue;
				using( SHA1 oSha = SHA1.Create() )
				{
					string sExpected = Convert.ToBase64String( oSha.ComputeHash( Encoding.UTF8.GetBytes( sNonceText + sCreated + CWebData.sAttr( oBlog, "password", "" ) ) ) );
					if( sExpected == sDigest ) return sUser;
				}
			}
			return null;
		}

		private static CHttpResponse oBlogList( List<XmlElement> a_oaBlogs, string a_sBase )
		{
			StringBuilder sbXml = new StringBuilder();
			sbXml.Append( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<feed xmlns=\"http://purl.org/atom/ns#\" version=\"0.3\">\n" );
			foreach( XmlElement oBlog in a_oaBlogs )
			{
				string sTitle = CWebData.sXml( CWebData.sAttr( oBlog, "title", "" ) );
				sbXml.Append( "<link rel=\"service.post\" type=\"application/x.atom+xml\" href=\"" + CWebData.sXml( a_sBase + CWebData.sAttr( oBlog, "id", "" ) ) + "\" title=\"" + sTitle + "\"/>\n" );
				sbXml.Append( "<link rel=\"alternate\" type=\"text/html\" href=\"http://" + CWebData.sXml( CWebData.sAttr( oBlog, "url", "" ).TrimStart( '/' ) ) + "\" title=\"" + sTitle + "\"/>\n" );
			}
			sbXml.Append( "</feed>" );
			return CHttpResponse.oXml( sbXml.ToString() );
		}

		/// <summary>Keeps a posted Atom entry and answers 201 with it, its id and its link.</summary>
		private CHttpResponse oPost( CHttpRequest a_oRequest, string a_sService, XmlElement a_oBlog, string a_sPostUri )
		{
			XmlDocument oEntry = new XmlDocument();
			oEntry.XmlResolver = null;
			try { oEntry.LoadXml( a_oRequest.sBody ); }
			catch( XmlException oException ) { return CHttpResponse.oStatus( 400, "Bad Request", "the entry is not XML: " + oException.Message ); }
			XmlNodeList oaTitles = oEntry.GetElementsByTagName( "title" );
			if( oEntry.DocumentElement == null || oEntry.DocumentElement.LocalName != "entry" || oaTitles.Count == 0 )
				return CHttpResponse.oStatus( 400, "Bad Request", "an Atom entry with a title is expected" );
			int iNumber;
			lock( m_oData.oLock )
			{
				iNumber = ++m_iEntries;
				m_oData.oaBlogEntries.Add( a_oRequest.sBody );
			}
			string sLink = "http://" + CWebData.sAttr( a_oBlog, "url", "" ).TrimStart( '/' ).TrimEnd( '/' ) + "/archives/" + iNumber + ".html";
			string sEditUri = a_sPostUri + "/entry_id=" + iNumber;
			CHttpResponse oResponse = CHttpResponse.oText( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<entry xmlns=\"http://purl.org/atom/ns#\"><title>" + CWebData.sXml( oaTitles[0].InnerText ) +
				"</title><link rel=\"alternate\" type=\"text/html\" href=\"" + CWebData.sXml( sLink ) + "\"/><link rel=\"service.edit\" type=\"application/x.atom+xml\" href=\"" + CWebData.sXml( sEditUri ) +
				"\"/><id>tag:" + a_sService + "," + DateTime.UtcNow.Year + ":" + CWebData.sXml( CWebData.sAttr( a_oBlog, "id", "" ) ) + "." + iNumber + "</id><issued>" +
				DateTime.UtcNow.ToString( "yyyy-MM-ddTHH:mm:ssZ" ) + "</issued></entry>", "application/x.atom+xml" );
			oResponse.iStatus = 201;
			oResponse.sReason = "Created";
			oResponse.AddHeader( "Location", sEditUri );
			return oResponse;
		}
	}
}
