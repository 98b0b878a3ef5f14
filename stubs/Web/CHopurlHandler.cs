// Stands in for: HopURL (hopurl.com, reached over https by CWebStatsPlugin): the statistics API
// _api/api.aspx?cmd=getstats with the account's raw / unique / conversion figures of each URL id,
// and the home and login pages that the web stats menu opens.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace StubWeb
{
	public class CHopurlHandler : IHostHandler
	{
		private CWebData m_oData = null;
		private Dictionary<string, int> m_oFetches = new Dictionary<string, int>();

		public CHopurlHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost ) { return a_sHost == "hopurl.com" || a_sHost == "www.hopurl.com"; }

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			string sPath = a_oRequest.sPath.ToLowerInvariant();
			if( sPath == "/_api/api.aspx" ) return oApi( a_oRequest );
			if( sPath == "/" || sPath == "/_account/login.aspx" )
				return CHttpResponse.oHtml( "<html><head><title>HopURL</title></head><body><h1>HopURL</h1><form method=\"post\" action=\"/_account/Login.aspx\">" +
					"<input name=\"account\"><input name=\"password\" type=\"password\"><input type=\"submit\" value=\"Login\"></form></body></html>" );
			return null;
		}

		private static CHttpResponse oFailure( int a_iReason, string a_sDescription )
		{
			return CHttpResponse.oXml( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<response status=\"failed\" reasonid=\"" + a_iReason + "\" reasondescription=\"" + CWebData.sXml( a_sDescription ) + "\"></response>" );
		}

		/// <summary>
		/// getstats: each URL id of the account as url (id, friendlyname, link) holding raw, unique
		/// and conversion with today, yesterday, weekly, monthly, yearly and total. Every fetch of a
		/// URL adds its step attribute to all but yesterday, as visitors keep coming.
		/// </summary>
		private CHttpResponse oApi( CHttpRequest a_oRequest )
		{
			string sCommand = a_oRequest.oQuery["cmd"] ?? "";
			if( sCommand != "getstats" ) return oFailure( 3, "Unknown command " + sCommand + "." );
			string sAccount = a_oRequest.oQuery["account"] ?? "";
			XmlElement oAccount = null;
			foreach( XmlElement oCandidate in m_oData.oaElements( "/web/hopurl/account" ) )
				if( string.Equals( CWebData.sAttr( oCandidate, "username", "" ), sAccount, StringComparison.OrdinalIgnoreCase ) &&
					CWebData.sAttr( oCandidate, "password", "" ) == ( a_oRequest.oQuery["password"] ?? "" ) ) oAccount = oCandidate;
			if( oAccount == null ) return oFailure( 1, "Invalid account name or password." );
			// The ids come joined by '+', which the query string reads as spaces.
			string[] saIds = ( a_oRequest.oQuery["urlid"] ?? "" ).Split( new char[] { ' ', '+', ',' }, StringSplitOptions.RemoveEmptyEntries );
			if( saIds.Length == 0 ) return oFailure( 2, "No URL id was given." );
			StringBuilder sbXml = new StringBuilder();
			foreach( string sId in saIds )
			{
				XmlElement oUrl = null;
				foreach( XmlElement oCandidate in oAccount.SelectNodes( "url" ) ) if( CWebData.sAttr( oCandidate, "id", "" ) == sId ) oUrl = oCandidate;
				if( oUrl == null ) return oFailure( 2, "URL id " + sId + " is not one of the account's URLs." );
				int iFetch;
				lock( m_oFetches )
				{
					string sKey = sAccount.ToLowerInvariant() + "/" + sId;
					m_oFetches.TryGetValue( sKey, out iFetch );
					m_oFetches[sKey] = iFetch + 1;
				}
				sbXml.Append( "<url id=\"" + CWebData.sXml( sId ) + "\" friendlyname=\"" + CWebData.sXml( CWebData.sAttr( oUrl, "friendlyName", "" ) ) + "\" link=\"" +
					CWebData.sXml( CWebData.sAttr( oUrl, "link", "" ) ) + "\"><stats>" );
				foreach( string sFigure in new string[] { "raw", "unique", "conversion" } )
				{
					XmlElement oFigure = (XmlElement)oUrl.SelectSingleNode( sFigure );
					int iStep = CWebData.iAttr( oFigure, "step", 0 ) * iFetch;
					sbXml.Append( "<" + sFigure );
					foreach( string sPeriod in new string[] { "today", "yesterday", "weekly", "monthly", "yearly", "total" } )
						sbXml.Append( " " + sPeriod + "=\"" + ( CWebData.iAttr( oFigure, sPeriod, 0 ) + ( sPeriod == "yesterday" ? 0 : iStep ) ) + "\"" );
					sbXml.Append( "></" + sFigure + ">" );
				}
				sbXml.Append( "</stats></url>" );
			}
			return CHttpResponse.oXml( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<response status=\"success\">" + sbXml + "</response>" );
		}
	}
}
