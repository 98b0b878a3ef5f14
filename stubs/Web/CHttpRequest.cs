// Stands in for: the internet. One HTTP request as a proxy receives it (absolute URI, or origin
// form inside a CONNECT tunnel), with its query, form body and credentials decoded.
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace StubWeb
{
	public class CHttpRequest
	{
		public string sMethod = "GET";
		public string sScheme = "http";
		public string sHost = string.Empty;
		public string sPath = "/";
		public string sRawQuery = string.Empty;
		public NameValueCollection oQuery = new NameValueCollection();
		public NameValueCollection oHeaders = new NameValueCollection( StringComparer.OrdinalIgnoreCase );
		public byte[] baBody = new byte[0];

		/// <summary>
		/// Fills host, path and query from the request target. A proxy request carries the full
		/// URI; inside a tunnel the target is a path and the host comes from CONNECT.
		/// </summary>
		public void SetTarget( string a_sTarget, string a_sTunnelHost )
		{
			string sRest = a_sTarget;
			if( a_sTarget.StartsWith( "http://", StringComparison.OrdinalIgnoreCase ) || a_sTarget.StartsWith( "https://", StringComparison.OrdinalIgnoreCase ) )
			{
				int iSchemeEnd = a_sTarget.IndexOf( "://" );
				sScheme = a_sTarget.Substring( 0, iSchemeEnd ).ToLowerInvariant();
				sRest = a_sTarget.Substring( iSchemeEnd + 3 );
				int iSlash = sRest.IndexOfAny( new char[] { '/', '?' } );
				sHost = iSlash < 0 ? sRest : sRest.Substring( 0, iSlash );
				sRest = iSlash < 0 ? "/" : sRest.Substring( iSlash );
			}
			else
			{
				sHost = a_sTunnelHost ?? oHeaders["Host"] ?? string.Empty;
				if( a_sTunnelHost != null ) sScheme = "https";
			}
			int iColon = sHost.IndexOf( ':' );
			if( iColon >= 0 ) sHost = sHost.Substring( 0, iColon );
			sHost = sHost.ToLowerInvariant();
			int iQuestion = sRest.IndexOf( '?' );
			sPath = iQuestion < 0 ? sRest : sRest.Substring( 0, iQuestion );
			if( sPath.Length == 0 ) sPath = "/";
			sRawQuery = iQuestion < 0 ? string.Empty : sRest.Substring( iQuestion + 1 );
			oQuery = HttpUtility.ParseQueryString( sRawQuery, Encoding.UTF8 );
		}

		/// <summary>The host without a leading "www.".</summary>
		public string sBareHost { get { return sHost.StartsWith( "www." ) ? sHost.Substring( 4 ) : sHost; } }

		public string sUrl { get { return sScheme + "://" + sHost + sPath + ( sRawQuery.Length > 0 ? "?" + sRawQuery : "" ); } }

		public string sBody { get { return Encoding.UTF8.GetString( baBody ); } }

		/// <summary>Query value, or the form body's value for a urlencoded POST.</summary>
		public string sParam( string a_sName )
		{
			string sValue = oQuery[a_sName];
			if( sValue == null && oForm != null ) sValue = oForm[a_sName];
			return sValue;
		}

		public NameValueCollection oForm
		{
			get
			{
				string sType = oHeaders["Content-Type"] ?? string.Empty;
				if( sMethod != "POST" || sType.IndexOf( "xml", StringComparison.OrdinalIgnoreCase ) >= 0 ) return null;
				return HttpUtility.ParseQueryString( sBody, Encoding.UTF8 );
			}
		}

		/// <summary>
		/// The user and password of a Basic Authorization header, or false when there is none.
		/// </summary>
		public bool bBasicCredentials( out string a_sUser, out string a_sPassword )
		{
			a_sUser = null;
			a_sPassword = null;
			string sAuth = oHeaders["Authorization"];
			if( sAuth == null || !sAuth.StartsWith( "Basic ", StringComparison.OrdinalIgnoreCase ) ) return false;
			string sDecoded;
			try { sDecoded = Encoding.UTF8.GetString( Convert.FromBase64String( sAuth.Substring( 6 ).Trim() ) ); }
			catch( FormatException ) { return false; }
			int iColon = sDecoded.IndexOf( ':' );
			if( iColon < 0 ) return false;
			a_sUser = sDecoded.Substring( 0, iColon );
			a_sPassword = sDecoded.Substring( iColon + 1 );
			return true;
		}
	}
}
