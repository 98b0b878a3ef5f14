using System;
using System.Diagnostics;
using System.Drawing;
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

		/// <summary>
		/// The open forms of every thread. Forms of other threads open and close meanwhile, which
		/// breaks a copy under way: it is then taken again.
		/// </summary>
		public static Form[] aoOpenForms()
		{
			while (true)
				try
				{
					return Application.OpenForms.Cast<Form>().ToArray();
				}
				catch (InvalidOperationException)
				{
				}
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

		/// <summary>The user's click of the mouse button (1 left, 3 right) at oAt in oControl, through the X server.</summary>
		public static void Click(Control oControl, Point oAt, int iButton = 1)
		{
			oAt = oControl.PointToScreen(oAt);
			sXdotool("mousemove " + oAt.X + " " + oAt.Y + " click " + iButton);
		}

		/// <summary>
		/// The user's mouse and keys through the X server: a click in the middle of oControl where it
		/// shows, its text selected and sText typed over it, then the keys of asKeys (xdotool's
		/// names, such as Return). The control must be wide enough for the user to see what they type.
		/// </summary>
		public static void ClickAndType(Control oControl, string sText, params string[] asKeys)
		{
			Xunit.Assert.True(TextRenderer.MeasureText(sText, oControl.Font).Width < oControl.ClientSize.Width, "Too narrow to show \"" + sText + "\"");
			Click(oControl, new Point(oControl.Width / 2, oControl.Height / 2));
			sXdotool("sleep 0.3 key ctrl+a");
			// type takes every argument after it as text.
			sXdotool("type --delay 20 \"" + sText + "\"");
			if (asKeys.Length > 0)
				sXdotool("key " + string.Join(" ", asKeys));
		}

		/// <summary>Runs xdotool on the display that xvfb-run gives, while this thread's windows go on; what it printed.</summary>
		public static string sXdotool(string sArguments, int iSeconds = 10)
		{
			using (Process oXdotool = Process.Start(new ProcessStartInfo("xdotool", sArguments) { UseShellExecute = false, RedirectStandardOutput = true }))
			{
				System.Threading.Tasks.Task<string> oOutput = oXdotool.StandardOutput.ReadToEndAsync();
				Pump(() => oXdotool.HasExited, iSeconds);
				if (!oXdotool.HasExited)
					oXdotool.Kill();
				return oOutput.Result;
			}
		}

		/// <summary>The user's sign-in has come back from the account service (the account button hides).</summary>
		public static void WaitSignedIn(CBrowserWindow oWindow)
		{
			Pump(() => !oItem(oWindow, "tsButtonAccountStatus").Available, 15);
		}
	}
}
