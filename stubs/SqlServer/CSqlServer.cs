// Stands in for a SQL Server instance: listens on 127.0.0.1 and serves each TDS connection on its
// own thread over one SQLite database. Usable in-process: new CSqlServer(null).Start(0), then
// connect to "Data Source=127.0.0.1," + iPort.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
	public class CSqlServer : IDisposable
	{
		private CSqliteEngine m_oEngine = null;
		private TcpListener m_oListener = null;
		private Thread m_oAcceptThread = null;
		private List<CTdsSession> m_oaSessions = new List<CTdsSession>();
		private int m_iPort = 0;

		/// <param name="a_sDbPath">the SQLite file, or null for a database in memory</param>
		public CSqlServer(string a_sDbPath)
		{
			m_oEngine = new CSqliteEngine(a_sDbPath);
		}

		/// <summary>
		/// The port listened on, once started.
		/// </summary>
		public int iPort
		{
			get { return m_iPort; }
		}

		/// <summary>
		/// "Data Source=127.0.0.1,port;Initial Catalog=...;User ID=sa;Password=..." for SqlConnection.
		/// </summary>
		public string sConnectionString(string a_sDatabase)
		{
			return "Data Source=127.0.0.1," + m_iPort + ";Initial Catalog=" + a_sDatabase + ";User ID=sa;Password=sa";
		}

		/// <summary>
		/// Runs a T-SQL script (statements split at ';' and GO lines), e.g. a schema file.
		/// </summary>
		public void RunScript(string a_sScript)
		{
			m_oEngine.RunScript(a_sScript);
		}

		public void RunScriptFile(string a_sPath)
		{
			RunScript(File.ReadAllText(a_sPath));
		}

		/// <summary>
		/// Starts listening on 127.0.0.1:a_iPort; 0 takes a free port (see iPort).
		/// </summary>
		public void Start(int a_iPort)
		{
			m_oListener = new TcpListener(IPAddress.Loopback, a_iPort);
			m_oListener.Start();
			m_iPort = ((IPEndPoint)m_oListener.LocalEndpoint).Port;
			m_oAcceptThread = new Thread(AcceptLoop);
			m_oAcceptThread.IsBackground = true;
			m_oAcceptThread.Name = "SqlServer accept";
			m_oAcceptThread.Start();
		}

		private void AcceptLoop()
		{
			TcpListener oListener = m_oListener;
			while (true)
			{
				TcpClient oClient;
				try
				{
					oClient = oListener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				CTdsSession oSession = new CTdsSession(oClient, m_oEngine);
				lock (m_oaSessions)
					m_oaSessions.Add(oSession);
				Thread oThread = new Thread(() =>
				{
					oSession.Run();
					lock (m_oaSessions)
						m_oaSessions.Remove(oSession);
				});
				oThread.IsBackground = true;
				oThread.Name = "SqlServer session";
				oThread.Start();
			}
		}

		/// <summary>
		/// Stops listening and drops every connection; the database is closed.
		/// </summary>
		public void Stop()
		{
			if (m_oListener != null)
				m_oListener.Stop();
			m_oListener = null;
			lock (m_oaSessions)
			{
				foreach (CTdsSession oSession in m_oaSessions)
					oSession.Close();
				m_oaSessions.Clear();
			}
			if (m_oAcceptThread != null)
				m_oAcceptThread.Join(2000);
			m_oAcceptThread = null;
			m_oEngine.Dispose();
		}

		public void Dispose()
		{
			Stop();
		}
	}
}
