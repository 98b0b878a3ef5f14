// Stands in for: the internet. The HTTP proxy on 127.0.0.1 that programs reach through
// http_proxy: it reads absolute-URI requests (and CONNECT tunnels, spoken as TLS with the
// certificate that make-cert.sh makes) and hands each one to the handler of its host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace StubWeb
{
	public class CWebServer
	{
		private TcpListener m_oListener = null;
		private Thread m_oAcceptThread = null;
		private volatile bool m_bRunning = false;
		private CWebData m_oData = null;
		private List<IHostHandler> m_oaHandlers = new List<IHostHandler>();
		private X509Certificate2 m_oCertificate = null;
		private string m_sCertificateFile = null;

		/// <summary>
		/// The PFX that CONNECT tunnels speak TLS with. Defaults to WEB_STUB_CERT, then to
		/// web-cert.pfx beside the data file or the program, then to the one that make-cert.sh
		/// makes in the stand-in's folder, stubs/Web, of the checkout that the program is in.
		/// </summary>
		public string sCertificateFile { get { return m_sCertificateFile; } set { m_sCertificateFile = value; } }

		public int iPort { get { return m_oListener == null ? 0 : ( (IPEndPoint)m_oListener.LocalEndpoint ).Port; } }

		/// <summary>The run's data, with what the clients stored through the stand-in.</summary>
		public CWebData oData { get { return m_oData; } }

		/// <summary>
		/// The text of the free WordTracker captcha shown with a_sRandom, for tests that play the
		/// user reading the image; null when there is none.
		/// </summary>
		public string sCaptchaText( string a_sRandom )
		{
			foreach( IHostHandler oHandler in m_oaHandlers )
				if( oHandler is CKeywordToolsHandler ) return ( (CKeywordToolsHandler)oHandler ).sCaptchaText( a_sRandom );
			return null;
		}

		/// <summary>Starts listening on 127.0.0.1:a_iPort (0 picks a free port).</summary>
		public void Start( int a_iPort, string a_sDataFile )
		{
			// Mono's HttpUtility would look its encoder up in web.config, which puts System.Web's
			// configuration in ConfigurationManager's place (its AppSettings lose the host's app.config).
			System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
			m_oData = new CWebData( a_sDataFile );
			m_oaHandlers.Clear();
			m_oaHandlers.Add( new CAccountHandler( m_oData ) );
			m_oaHandlers.Add( new CGoogleHandler( m_oData ) );
			m_oaHandlers.Add( new CAlexaHandler( m_oData ) );
			m_oaHandlers.Add( new CYahooHandler( m_oData ) );
			m_oaHandlers.Add( new CKeywordToolsHandler( m_oData ) );
			m_oaHandlers.Add( new CContentHandler( m_oData ) );
			m_oaHandlers.Add( new CHopurlHandler( m_oData ) );
			m_oaHandlers.Add( new CBlogHandler( m_oData ) );
			m_oaHandlers.Add( new CPingHandler( m_oData ) );
			m_oaHandlers.Add( new CClickbankHandler( m_oData ) );
			m_oaHandlers.Add( new CSiteHandler( m_oData ) );
			LoadCertificate( a_sDataFile );
			m_oListener = new TcpListener( IPAddress.Loopback, a_iPort );
			m_oListener.Start( 64 );
			m_bRunning = true;
			m_oAcceptThread = new Thread( AcceptLoop );
			m_oAcceptThread.IsBackground = true;
			m_oAcceptThread.Start();
		}

		public void Stop()
		{
			m_bRunning = false;
			try { if( m_oListener != null ) m_oListener.Stop(); }
			catch( SocketException ) { }
			if( m_oAcceptThread != null ) m_oAcceptThread.Join( 2000 );
			m_oAcceptThread = null;
		}

		private void LoadCertificate( string a_sDataFile )
		{
			List<string> oaCandidates = new List<string>();
			if( m_sCertificateFile != null ) oaCandidates.Add( m_sCertificateFile );
			string sEnv = Environment.GetEnvironmentVariable( "WEB_STUB_CERT" );
			if( !string.IsNullOrEmpty( sEnv ) ) oaCandidates.Add( sEnv );
			oaCandidates.Add( Path.Combine( Path.GetDirectoryName( Path.GetFullPath( a_sDataFile ) ), "web-cert.pfx" ) );
			oaCandidates.Add( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "web-cert.pfx" ) );
			for( string sDir = AppDomain.CurrentDomain.BaseDirectory; sDir != null; sDir = Path.GetDirectoryName( sDir ) )
				oaCandidates.Add( Path.Combine( sDir, "stubs", "Web", "web-cert.pfx" ) );
			foreach( string sFile in oaCandidates )
			{
				if( !File.Exists( sFile ) ) continue;
				m_oCertificate = new X509Certificate2( sFile, "web-stub", X509KeyStorageFlags.Exportable );
				return;
			}
		}

		private void AcceptLoop()
		{
			while( m_bRunning )
			{
				TcpClient oClient;
				try { oClient = m_oListener.AcceptTcpClient(); }
				catch( Exception ) { if( !m_bRunning ) return; continue; }
				ThreadPool.QueueUserWorkItem( delegate { Serve( oClient ); } );
			}
		}

		private void Serve( TcpClient a_oClient )
		{
			try
			{
				using( a_oClient )
				{
					a_oClient.ReceiveTimeout = 30000;
					Stream oStream = a_oClient.GetStream();
					CHttpRequest oRequest = oReadRequest( oStream, null, out string sTarget );
					if( oRequest == null ) return;
					if( oRequest.sMethod == "CONNECT" )
					{
						ServeTunnel( oStream, sTarget );
						return;
					}
					Answer( oStream, oRequest );
				}
			}
			catch( Exception oException )
			{
				if( !( oException is IOException ) && !( oException is ObjectDisposedException ) )
					Console.Error.WriteLine( "web stub: " + oException );
			}
		}

		/// <summary>
		/// A CONNECT tunnel: after "200 Connection established" the client speaks TLS for the
		/// named host; its requests carry paths and are answered as that host's.
		/// </summary>
		private void ServeTunnel( Stream a_oStream, string a_sTarget )
		{
			if( m_oCertificate == null )
			{
				CHttpResponse.oStatus( 502, "Bad Gateway", "no certificate for TLS: run stubs/Web/make-cert.sh" ).Write( a_oStream, false );
				return;
			}
			byte[] baEstablished = Encoding.ASCII.GetBytes( "HTTP/1.1 200 Connection established\r\n\r\n" );
			a_oStream.Write( baEstablished, 0, baEstablished.Length );
			a_oStream.Flush();
			string sTunnelHost = a_sTarget;
			int iColon = sTunnelHost.LastIndexOf( ':' );
			if( iColon > 0 ) sTunnelHost = sTunnelHost.Substring( 0, iColon );
			using( SslStream oSsl = new SslStream( a_oStream, false ) )
			{
				oSsl.AuthenticateAsServer( m_oCertificate, false, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false );
				CHttpRequest oRequest = oReadRequest( oSsl, sTunnelHost, out string sTarget );
				if( oRequest == null ) return;
				Answer( oSsl, oRequest );
			}
		}

		private void Answer( Stream a_oStream, CHttpRequest a_oRequest )
		{
			CHttpResponse oResponse = oDispatch( a_oRequest );
			oResponse.Write( a_oStream, a_oRequest.sMethod == "HEAD" );
			if( Environment.GetEnvironmentVariable( "WEB_STUB_LOG" ) == "1" )
				Console.Error.WriteLine( "web stub: " + a_oRequest.sMethod + " " + a_oRequest.sUrl + " -> " + oResponse.iStatus );
		}

		/// <summary>Hands the request to the first handler of its host.</summary>
		public CHttpResponse oDispatch( CHttpRequest a_oRequest )
		{
			foreach( IHostHandler oHandler in m_oaHandlers )
			{
				if( !oHandler.bHandles( a_oRequest.sHost ) ) continue;
				CHttpResponse oResponse;
				try { oResponse = oHandler.oHandle( a_oRequest ); }
				catch( Exception oException )
				{
					Console.Error.WriteLine( "web stub: " + a_oRequest.sUrl + ": " + oException );
					return CHttpResponse.oStatus( 500, "Internal Server Error", oException.Message );
				}
				if( oResponse != null ) return oResponse;
			}
			return CHttpResponse.oNotFound( "The stand-in does not answer " + a_oRequest.sUrl );
		}

		/// <summary>
		/// Reads the request line, the headers and a Content-Length or chunked body. Answers
		/// "100 Continue" when the client waits for it.
		/// </summary>
		private CHttpRequest oReadRequest( Stream a_oStream, string a_sTunnelHost, out string a_sTarget )
		{
			a_sTarget = null;
			string sLine = sReadLine( a_oStream );
			if( string.IsNullOrEmpty( sLine ) ) return null;
			string[] saParts = sLine.Split( ' ' );
			if( saParts.Length < 2 ) return null;
			CHttpRequest oRequest = new CHttpRequest();
			oRequest.sMethod = saParts[0].ToUpperInvariant();
			a_sTarget = saParts[1];
			while( true )
			{
				string sHeader = sReadLine( a_oStream );
				if( sHeader == null || sHeader.Length == 0 ) break;
				int iColon = sHeader.IndexOf( ':' );
				if( iColon <= 0 ) continue;
				oRequest.oHeaders.Add( sHeader.Substring( 0, iColon ).Trim(), sHeader.Substring( iColon + 1 ).Trim() );
			}
			if( oRequest.sMethod == "CONNECT" ) return oRequest;
			oRequest.SetTarget( a_sTarget, a_sTunnelHost );
			string sExpect = oRequest.oHeaders["Expect"];
			if( sExpect != null && sExpect.IndexOf( "100-continue", StringComparison.OrdinalIgnoreCase ) >= 0 )
			{
				byte[] baContinue = Encoding.ASCII.GetBytes( "HTTP/1.1 100 Continue\r\n\r\n" );
				a_oStream.Write( baContinue, 0, baContinue.Length );
				a_oStream.Flush();
			}
			string sLength = oRequest.oHeaders["Content-Length"];
			string sEncoding = oRequest.oHeaders["Transfer-Encoding"];
			if( sLength != null )
				oRequest.baBody = baReadExactly( a_oStream, int.Parse( sLength ) );
			else if( sEncoding != null && sEncoding.IndexOf( "chunked", StringComparison.OrdinalIgnoreCase ) >= 0 )
			{
				MemoryStream oBody = new MemoryStream();
				while( true )
				{
					string sSize = sReadLine( a_oStream );
					if( sSize == null ) break;
					int iSemicolon = sSize.IndexOf( ';' );
					if( iSemicolon >= 0 ) sSize = sSize.Substring( 0, iSemicolon );
					int iSize = Convert.ToInt32( sSize.Trim(), 16 );
					if( iSize == 0 ) { sReadLine( a_oStream ); break; }
					byte[] baChunk = baReadExactly( a_oStream, iSize );
					oBody.Write( baChunk, 0, baChunk.Length );
					sReadLine( a_oStream );
				}
				oRequest.baBody = oBody.ToArray();
			}
			return oRequest;
		}

		private static string sReadLine( Stream a_oStream )
		{
			MemoryStream oLine = new MemoryStream();
			while( true )
			{
				int iByte = a_oStream.ReadByte();
				if( iByte < 0 ) return oLine.Length == 0 ? null : Encoding.UTF8.GetString( oLine.ToArray() );
				if( iByte == '\n' ) break;
				if( iByte != '\r' ) oLine.WriteByte( (byte)iByte );
			}
			return Encoding.UTF8.GetString( oLine.ToArray() );
		}

		private static byte[] baReadExactly( Stream a_oStream, int a_iCount )
		{
			byte[] baBuffer = new byte[a_iCount];
			int iRead = 0;
			while( iRead < a_iCount )
			{
				int iNow = a_oStream.Read( baBuffer, iRead, a_iCount - iRead );
				if( iNow <= 0 ) throw new IOException( "connection closed in the body" );
				iRead += iNow;
			}
			return baBuffer;
		}
	}
}
