// Stands in for the Windows web browser's start: installs the program (its COM registration, as
// the installer would) and opens a browser window on the address given.
using System;
using System.Windows.Forms;

namespace IEHost
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] aArgs)
		{
			string sUrl = aArgs.Length > 0 ? aArgs[0] : "about:blank";
			CComRegistry.Register(typeof(IxtaRen.IEModule).Assembly);
			// Every host is reached through the internet's stand-in (http_proxy), so all share the
			// proxy's connections, where each host had its own two: a request that a worker's abort
			// leaves unread would hold one of them and stall every other host's requests.
			System.Net.ServicePointManager.DefaultConnectionLimit = 100;
			Application.Run(new CBrowserWindow(sUrl));
			// The browser's process ends with its window, whatever work its add-ons left running.
			Environment.Exit(0);
			return 0;
		}
	}
}
