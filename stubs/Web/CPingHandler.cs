// Stands in for: the weblog ping services of csWesitesPingServices (Technorati, My Yahoo,
// blo.gs, weblogs, PubSub, Ping-o-Matic, FeedBurner, SiteDigger, Moreover, Syndic8): XML-RPC
// weblogUpdates.ping / extendedPing answered with the flerror / message struct that
// csWesitesPing reads; each ping is kept.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace StubWeb
{
	public class CPingHandler : IHostHandler
	{
		private static readonly Dictionary<string, string> s_oPaths = new Dictionary<string, string>
		{
			{ "rpc.technorati.com", "/rpc/ping" },
			{ "api.my.yahoo.com", "/RPC2" },
			{ "ping.blo.gs", "/" },
			{ "rpc.wesites.com", "/RPC2" },
			{ "xping.pubsub.com", "/ping" },
			{ "rpc.pingomatic.com", "/" },
			{ "ping.feedburner.com", "/" },
			{ "www.sitedigger.com", "/RPC2" },
			{ "api.moreover.com", "/ping" },
			{ "ping.syndic8.com", "/xmlrpc.php" },
		};

		private CWebData m_oData = null;

		public CPingHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost ) { return s_oPaths.ContainsKey( a_sHost ); }

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			if( a_oRequest.sPath != s_oPaths[a_oRequest.sHost] ) return null;
			if( a_oRequest.sMethod != "POST" ) return CHttpResponse.oStatus( 405, "Method Not Allowed", "XML-RPC wants POST" );
			XmlDocument oCall = new XmlDocument();
			oCall.XmlResolver = null;
			try { oCall.LoadXml( a_oRequest.sBody ); }
			catch( XmlException oException ) { return oFault( -32700, "parse error: " + oException.Message ); }
			string sMethod = ( oCall.SelectSingleNode( "/methodCall/methodName" ) ?? oCall.CreateElement( "x" ) ).InnerText.Trim();
			List<string> oaParams = new List<string>();
			foreach( XmlNode oValue in oCall.SelectNodes( "/methodCall/params/param/value" ) ) oaParams.Add( oValue.InnerText.Trim() );
			if( sMethod != "weblogUpdates.ping" && sMethod != "weblogUpdates.extendedPing" ) return oFault( -32601, "method " + sMethod + " is not supported" );
			if( oaParams.Count < 2 ) return oResult( true, "Ping needs the weblog name and its URL." );
			string sName = oaParams[0], sUrl = oaParams[1];
			Uri oUri;
			if( !Uri.TryCreate( sUrl, UriKind.Absolute, out oUri ) || ( oUri.Scheme != "http" && oUri.Scheme != "https" ) )
				return oResult( true, "The weblog URL " + sUrl + " is not valid." );
			lock( m_oData.oLock ) m_oData.oaPings.Add( a_oRequest.sHost + " " + sMethod + " " + sName + " " + sUrl );
			return oResult( false, "Thanks for the ping, " + sName + " (" + sUrl + ")." );
		}

		/// <summary>Compact XML (no empty-element tags), as csXmlRpcDocument reads it best.</summary>
		private static CHttpResponse oResult( bool a_bError, string a_sMessage )
		{
			return CHttpResponse.oXml( "<?xml version=\"1.0\"?>\n<methodResponse><params><param><value><struct>" +
				"<member><name>flerror</name><value><boolean>" + ( a_bError ? "1" : "0" ) + "</boolean></value></member>" +
				"<member><name>message</name><value><string>" + CWebData.sXml( a_sMessage ) + "</string></value></member>" +
				"</struct></value></param></params></methodResponse>" );
		}

		private static CHttpResponse oFault( int a_iCode, string a_sMessage )
		{
			return CHttpResponse.oXml( "<?xml version=\"1.0\"?>\n<methodResponse><fault><value><struct>" +
				"<member><name>faultCode</name><value><int>" + a_iCode + "</int></value></member>" +
				"<member><name>faultString</name><value><string>" + CWebData.sXml( a_sMessage ) + "</string></value></member>" +
				"</struct></value></fault></methodResponse>" );
		}
	}
}
