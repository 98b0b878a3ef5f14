using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using IEHost;
using IEHost.Tests;
using Xunit;

namespace ToolJobs.Tests
{
	/// <summary>
	/// Suggest a feature and Report a bug hand the system a mailto: address. Mono 6.8 runs
	/// Process.Start(sUrl) on Linux by first executing sUrl itself, searched in the working
	/// directory and then on PATH; its fallback to xdg-open / gnome-open / kfmclient finds them
	/// but never runs them (mono/mono#19836), so no handler can take the address. The test puts a
	/// program named as the expected address first on PATH: it runs, and records its name, only
	/// when the code hands the system exactly that address.
	/// </summary>
	[Collection("Tools")]
	public class MailPagesTests
	{
		private const string VERSION = "1.9.5026 (Beta)";

		[Fact]
		public void SuggestAndReportBugHandTheSystemTheirMailtoAddress()
		{
			string sDir = Path.Combine(Path.GetTempPath(), "mailto-" + Guid.NewGuid().ToString("N"));
			string sLog = Path.Combine(sDir, "handed.txt");
			string sPath = Environment.GetEnvironmentVariable("PATH");
			Directory.CreateDirectory(sDir);
			foreach (string sUrl in new[] { "mailto:toolbar@calvolio.com?subject=SUGGESTION (" + VERSION + ")", "mailto:toolbar@calvolio.com?subject=BUG (" + VERSION + ")" })
			{
				string sProgram = Path.Combine(sDir, sUrl);
				File.WriteAllText(sProgram, "#!/bin/sh\nbasename \"$0\" >> '" + sLog + "'\n");
			}
			Process.Start(new ProcessStartInfo("chmod", "-R 755 " + sDir) { UseShellExecute = false }).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", sDir + ":" + sPath);
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			try
			{
				CTools.oMenuItem(oWindow, "tsSplitButtonCalvoLio", "tsmi_Main_Suggest").PerformClick();
				CTools.oMenuItem(oWindow, "tsSplitButtonCalvoLio", "tsmi_Main_ReportBug").PerformClick();
				CHost.Pump(() => File.Exists(sLog) && File.ReadAllLines(sLog).Length == 2, 10);
				Assert.Equal(new[] { "mailto:toolbar@calvolio.com?subject=SUGGESTION (" + VERSION + ")", "mailto:toolbar@calvolio.com?subject=BUG (" + VERSION + ")" },
					File.ReadAllLines(sLog).OrderByDescending(s => s.Length));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", sPath);
				oWindow.Close();
				Directory.Delete(sDir, true);
			}
		}
	}
}
