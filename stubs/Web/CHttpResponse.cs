// Stands in for: the internet. One HTTP response of the stand-in proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace StubWeb
{
	public class CHttpResponse
	{
		public int iStatus = 200;
		public string sReason = "OK";
		public List<KeyValuePair<string, string>> oaHeaders = new List<KeyValuePair<string, string>>();
		public byte[] baBody = new byte[0];

		public static CHttpResponse oText( string a_sBody, string a_sContentType )
		{
			CHttpResponse oResponse = new CHttpResponse();
			oResponse.baBody = Encoding.UTF8.GetBytes( a_sBody );
			oResponse.AddHeader( "Content-Type", a_sContentType + "; charset=utf-8" );
			return oResponse;
		}

		public static CHttpResponse oHtml( string a_sBody ) { return oText( a_sBody, "text/html" ); }

		public static CHttpResponse oXml( string a_sBody ) { return oText( a_sBody, "text/xml" ); }

		public static CHttpResponse oBytes( byte[] a_baBody, string a_sContentType )
		{
			CHttpResponse oResponse = new CHttpResponse();
			oResponse.baBody = a_baBody;
			oResponse.AddHeader( "Content-Type", a_sContentType );
			return oResponse;
		}

		public static CHttpResponse oStatus( int a_iStatus, string a_sReason, string a_sMessage )
		{
			CHttpResponse oResponse = oText( "<html><body><h1>" + a_iStatus + " " + a_sReason + "</h1><p>" + System.Web.HttpUtility.HtmlEncode( a_sMessage ) + "</p></body></html>", "text/html" );
			oResponse.iStatus = a_iStatus;
			oResponse.sReason = a_sReason;
			return oResponse;
		}

		public static CHttpResponse oNotFound( string a_sWhat ) { return oStatus( 404, "Not Found", a_sWhat ); }

		public static CHttpResponse oRedirect( string a_sLocation )
		{
			CHttpResponse oResponse = oStatus( 302, "Found", "Moved to " + a_sLocation );
			oResponse.AddHeader( "Location", a_sLocation );
			return oResponse;
		}

		/// <summary>A Basic challenge, which makes WebRequest send the credentials it holds.</summary>
		public static CHttpResponse oBasicChallenge( string a_sRealm )
		{
			CHttpResponse oResponse = oStatus( 401, "Unauthorized", "Authorization required" );
			oResponse.AddHeader( "WWW-Authenticate", "Basic realm=\"" + a_sRealm + "\"" );
			return oResponse;
		}

		public void AddHeader( string a_sName, string a_sValue )
		{
			oaHeaders.Add( new KeyValuePair<string, string>( a_sName, a_sValue ) );
		}

		public void Write( Stream a_oStream, bool a_bHead )
		{
			StringBuilder sbHead = new StringBuilder();
			sbHead.Append( "HTTP/1.1 " + iStatus + " " + sReason + "\r\n" );
			foreach( KeyValuePair<string, string> oHeader in oaHeaders )
				sbHead.Append( oHeader.Key + ": " + oHeader.Value + "\r\n" );
			sbHead.Append( "Content-Length: " + baBody.Length + "\r\n" );
			sbHead.Append( "Connection: close\r\nProxy-Connection: close\r\n\r\n" );
			byte[] baHead = Encoding.ASCII.GetBytes( sbHead.ToString() );
			a_oStream.Write( baHead, 0, baHead.Length );
			if( !a_bHead ) a_oStream.Write( baBody, 0, baBody.Length );
			a_oStream.Flush();
		}
	}
}
