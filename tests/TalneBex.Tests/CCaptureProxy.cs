using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TalneBex.Tests
{
	/// <summary>
	/// Plays the web for one test: an HTTP proxy on 127.0.0.1 that the process's requests go
	/// through while it is in use. It records each requested URL and answers with the text that
	/// fAnswer gives for it.
	/// </summary>
	public sealed class CCaptureProxy : IDisposable
	{
		private TcpListener m_oListener = new TcpListener(IPAddress.Loopback, 0);
		private IWebProxy m_oPreviousProxy = WebRequest.DefaultWebProxy;
		private Func<string, string> m_fAnswer;
		private List<string> m_asUrls = new List<string>();

		public CCaptureProxy(Func<string, string> a_fAnswer)
		{
			m_fAnswer = a_fAnswer;
			m_oListener.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)m_oListener.LocalEndpoint).Port + "/");
			Thread oThread = new Thread(Accept);
			oThread.IsBackground = true;
			oThread.Start();
		}

		public string[] asUrls
		{
			get { lock (m_asUrls) return m_asUrls.ToArray(); }
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient oClient = m_oListener.AcceptTcpClient();
					ThreadPool.QueueUserWorkItem(o => Answer(oClient));
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		private void Answer(TcpClient a_oClient)
		{
			using (a_oClient)
			{
				try
				{
					NetworkStream oStream = a_oClient.GetStream();
					StreamReader oReader = new StreamReader(oStream, Encoding.ASCII);
					string sRequestLine = oReader.ReadLine();
					while (!string.IsNullOrEmpty(oReader.ReadLine())) { }
					string sUrl = sRequestLine.Split(' ')[1];
					lock (m_asUrls) m_asUrls.Add(sUrl);
					byte[] abBody = Encoding.UTF8.GetBytes(m_fAnswer(sUrl) ?? string.Empty);
					byte[] abHead = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
						+ abBody.Length + "\r\nConnection: close\r\n\r\n");
					oStream.Write(abHead, 0, abHead.Length);
					oStream.Write(abBody, 0, abBody.Length);
				}
				catch (IOException) { }
			}
		}

		public void Dispose()
		{
			WebRequest.DefaultWebProxy = m_oPreviousProxy;
			m_oListener.Stop();
		}
	}
}
