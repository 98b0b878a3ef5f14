using System;
using System.IO;
using System.Net;
using StubWeb;

namespace Network.Tests
{
	/// <summary>
	/// stubs/Web with the repository's sample data (its web-cert.pfx beside it, made by
	/// stubs/Web/make-cert.sh), reached by every WebRequest of the process as its proxy.
	/// </summary>
	public class CWebFixture : IDisposable
	{
		private CWebServer m_oWeb = null;

		public CWebFixture()
		{
			m_oWeb = new CWebServer();
			m_oWeb.Start( 0, Path.Combine( sRepositoryRoot, "stubs", "Web", "sample-data.xml" ) );
			WebRequest.DefaultWebProxy = new WebProxy( "http://127.0.0.1:" + m_oWeb.iPort );
		}

		public CWebServer oWeb { get { return m_oWeb; } }

		/// <summary>The folder of TalneBex.slnx above the test's own folder.</summary>
		public static string sRepositoryRoot
		{
			get
			{
				string sDir = AppDomain.CurrentDomain.BaseDirectory;
				while( sDir != null && !File.Exists( Path.Combine( sDir, "TalneBex.slnx" ) ) ) sDir = Path.GetDirectoryName( sDir.TrimEnd( Path.DirectorySeparatorChar ) );
				if( sDir == null ) throw new InvalidOperationException( "TalneBex.slnx not found above " + AppDomain.CurrentDomain.BaseDirectory );
				return sDir;
			}
		}

		public void Dispose()
		{
			WebRequest.DefaultWebProxy = null;
			m_oWeb.Stop();
		}
	}
}
