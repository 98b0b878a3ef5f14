// Stands in for: the internet. Entry point of the stand-in proxy:
//   mono Web.exe --port 18080 --data sample-data.xml [--cert web-cert.pfx]
// It prints "listening PORT" once the listener is up and runs until killed (or Ctrl+C). Without
// --cert it takes the certificate that make-cert.sh made (see CWebServer.sCertificateFile).
using System;
using System.Threading;

namespace StubWeb
{
	public static class Program
	{
		public static int Main( string[] a_saArgs )
		{
			int iPort = 18080;
			string sDataFile = null;
			string sCertFile = null;
			for( int iI = 0; iI < a_saArgs.Length; iI++ )
			{
				string sArg = a_saArgs[iI];
				string sNext = iI + 1 < a_saArgs.Length ? a_saArgs[iI + 1] : null;
				if( sArg == "--port" && sNext != null ) { iPort = int.Parse( sNext ); iI++; }
				else if( sArg == "--data" && sNext != null ) { sDataFile = sNext; iI++; }
				else if( sArg == "--cert" && sNext != null ) { sCertFile = sNext; iI++; }
				else
				{
					Console.Error.WriteLine( "usage: Web.exe --port PORT --data DATAFILE [--cert CERT.pfx]" );
					return 2;
				}
			}
			if( sDataFile == null )
			{
				Console.Error.WriteLine( "usage: Web.exe --port PORT --data DATAFILE [--cert CERT.pfx]" );
				return 2;
			}
			CWebServer oServer = new CWebServer();
			if( sCertFile != null ) oServer.sCertificateFile = sCertFile;
			oServer.Start( iPort, sDataFile );
			Console.WriteLine( "listening " + oServer.iPort );
			Console.Out.Flush();
			ManualResetEvent oStop = new ManualResetEvent( false );
			Console.CancelKeyPress += delegate( object oSender, ConsoleCancelEventArgs oArgs ) { oArgs.Cancel = true; oStop.Set(); };
			oStop.WaitOne();
			oServer.Stop();
			return 0;
		}
	}
}
