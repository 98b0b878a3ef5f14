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
			Application.Run(new CBrowserWindow(sUrl));
			// The browser's process ends with its window, whatever work its add-ons left running.
			Environment.Exit(0);
			return 0;
		}
	}
}
