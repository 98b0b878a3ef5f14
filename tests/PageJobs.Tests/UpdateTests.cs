using System.IO;
using System.Net;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>Check for Updates against the account service's latest version.</summary>
	[Collection("Pages")]
	public class UpdateTests
	{
		public UpdateTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void CheckForUpdatesSaysLatestInstalledAt26AndOffersTheNewerVersion()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			StubWeb.CWebServer oNewer = new StubWeb.CWebServer();
			IWebProxy oProxy = WebRequest.DefaultWebProxy;
			try
			{
				ToolStripItem oCheck = CUser.oMenuItem(oWindow, "tsSplitButtonCalvoLio", "tsmi_Settings_CheckForUpdates");
				using (CDialogs oDialogs = new CDialogs())
				{
					oCheck.PerformClick();
					CHost.Pump(() => oDialogs.aMessages.Count > 0, 15);
					Assert.Equal(new[] { "You have the lastest TalneBex installed." }, oDialogs.aMessages);
					Assert.Equal("Check for Updates", oCheck.Text);
				}

				// A day when the service publishes 27.
				oNewer.Start(0, Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "newer-version.xml"));
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + oNewer.iPort);
				string[] asLabels = null;
				using (CDialogs oDialogs = new CDialogs())
				{
					oDialogs.On<formToolbarUpdate>(o =>
					{
						asLabels = new[] { CUser.oControl<Label>(o, "labelCurrentVersion").Text, CUser.oControl<Label>(o, "labelNewerVersion").Text, CUser.oControl<LinkLabel>(o, "linkDownload").Text };
						CUser.oControl<Button>(o, "buttonRemindLater").PerformClick();
					});
					oCheck.PerformClick();
					CHost.Pump(() => asLabels != null && CUser.oFindForm<formToolbarUpdate>() == null, 15);
					Assert.Empty(oDialogs.aMessages);
				}
				Assert.Equal(new[] { "Installed version: 1.9.5026 (Beta)", "New version: 2.7.0", "http://www.calvolio.com/toolbar/download/TalneBexSetup-2.7.0.exe" }, asLabels);
				Assert.Equal("New Version Available - Click to Update", oCheck.Text);
			}
			finally
			{
				WebRequest.DefaultWebProxy = oProxy;
				oNewer.Stop();
				oWindow.Close();
			}
		}
	}
}
