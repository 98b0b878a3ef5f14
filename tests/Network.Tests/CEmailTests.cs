using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using libSystem;
using Xunit;

namespace Network.Tests
{
	/// <summary>
	/// CEmail.bSendMail delivering to a real SMTP server (smtp-sink.py, Debian's
	/// python3-aiosmtpd) that App.config's SMTP_* settings point to.
	/// </summary>
	public class CEmailTests : IDisposable
	{
		private Process m_oServer = null;
		private string m_sOutDir = Path.Combine( Path.GetTempPath(), "smtp-sink-" + Guid.NewGuid().ToString( "N" ) );

		public CEmailTests()
		{
			ProcessStartInfo oStart = new ProcessStartInfo( File.Exists( "/usr/bin/python3" ) ? "/usr/bin/python3" : "python3", "\"" + Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "smtp-sink.py" ) + "\" " +
				ConfigurationManager.AppSettings["SMTP_Port"] + " \"" + m_sOutDir + "\" " + ConfigurationManager.AppSettings["SMTP_Username"] + " " + ConfigurationManager.AppSettings["SMTP_Password"] );
			oStart.UseShellExecute = false;
			oStart.RedirectStandardInput = true;
			oStart.RedirectStandardOutput = true;
			m_oServer = Process.Start( oStart );
			string sLine = m_oServer.StandardOutput.ReadLine();
			if( sLine == null || !sLine.StartsWith( "listening" ) ) throw new InvalidOperationException( "smtp-sink.py did not start (python3-aiosmtpd installed?): " + sLine + " " + oStart.FileName + " " + oStart.Arguments );
		}

		/// <summary>Stops the server (closing its stdin ends it).</summary>
		private void StopServer()
		{
			if( m_oServer.HasExited ) return;
			m_oServer.StandardInput.Close();
			if( !m_oServer.WaitForExit( 5000 ) ) m_oServer.Kill();
		}

		public void Dispose()
		{
			StopServer();
			if( Directory.Exists( m_sOutDir ) ) Directory.Delete( m_sOutDir, true );
		}

		[Fact]
		public void bSendMail_DeliversToTheConfiguredServer()
		{
			Assert.Equal( "127.0.0.1", ConfigurationManager.AppSettings["SMTP_Server"] );

			bool bSent = CEmail.bSendMail( "toolbar@calvolio.example", "dana@blue-widgets.example", "TalneBex", "Your keyword report", "Blue widgets: 1840 searches." );

			Assert.True( bSent );
			string[] saMessages = Directory.GetFiles( m_sOutDir, "*.eml" );
			Assert.Single( saMessages );
			string sMessage = File.ReadAllText( saMessages[0] );
			Assert.Contains( "X-Sink-Auth: mailer", sMessage );
			Assert.Contains( "X-Sink-From: toolbar@calvolio.example", sMessage );
			Assert.Contains( "X-Sink-To: dana@blue-widgets.example", sMessage );
			Assert.Contains( "Subject: Your keyword report", sMessage );
			Assert.Contains( "Blue widgets: 1840 searches.", sMessage );
		}

		[Fact]
		public void bSendMail_ServerDown_GivesFalse()
		{
			StopServer();

			Assert.False( CEmail.bSendMail( "toolbar@calvolio.example", "dana@blue-widgets.example", "TalneBex", "x", "x" ) );
		}
	}
}
