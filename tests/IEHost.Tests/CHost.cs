using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalneBex;

namespace IEHost.Tests
{
	/// <summary>A window of the browser's stand-in on the test's thread, and what the tests read of it.</summary>
	public static class CHost
	{
		/// <summary>Opens the window on sUrl and waits until the toolbar shows and the page is there.</summary>
		public static CBrowserWindow oOpen(string sUrl)
		{
			CBrowserWindow oWindow = new CBrowserWindow(sUrl);
			oWindow.Show();
			Pump(() => oToolbar(oWindow) != null && oWindow.oBrowser.LocationURL == sUrl, 15);
			return oWindow;
		}

		public static IEToolbar oToolbar(CBrowserWindow oWindow)
		{
			return oWindow.oBrowser.aBands.OfType<IEToolbar>().SingleOrDefault();
		}

		/// <summary>An item of the toolbar, by its name.</summary>
		public static ToolStripItem oItem(CBrowserWindow oWindow, string sName)
		{
			ToolStrip oStrip = oToolbar(oWindow).Controls.OfType<ToolStrip>().Single();
			return oStrip.Items.Find(sName, true).Single();
		}

		/// <summary>Runs the thread's window messages until fDone holds or iSeconds pass.</summary>
		public static void Pump(Func<bool> fDone, int iSeconds = 10)
		{
			DateTime dtEnd = DateTime.Now.AddSeconds(iSeconds);
			while (!fDone() && DateTime.Now < dtEnd)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>The user's sign-in has come back from the account service (the account button hides).</summary>
		public static void WaitSignedIn(CBrowserWindow oWindow)
		{
			Pump(() => !oItem(oWindow, "tsButtonAccountStatus").Available, 15);
		}
	}
}
