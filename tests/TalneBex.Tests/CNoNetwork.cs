using System.Net;

namespace TalneBex.Tests
{
	/// <summary>
	/// There is no network here, and a request that waits for one holds its worker thread (and so
	/// the test process) for the program's full minute. The process's requests go to a proxy port
	/// on 127.0.0.1 where nothing listens, so each fails at once, as it would offline.
	/// </summary>
	public static class CNoNetwork
	{
		private static bool m_bSet = false;

		public static void Ensure()
		{
			if (m_bSet)
				return;
			m_bSet = true;
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9/");
		}
	}
}
