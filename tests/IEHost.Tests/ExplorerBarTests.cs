using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ObroVik.IE;
using Xunit;

namespace IEHost.Tests
{
	[Collection("Host")]
	public class ExplorerBarTests
	{
		[Fact]
		public void AnInstalledModulesExplorerBarShowsInTheBandAreaWithItsBeforeShowAndConnect()
		{
			// Only the program of one's own is installed in this browser.
			List<Assembly> aInstalled = new List<Assembly>(CComRegistry.aInstalled);
			CComRegistry.aInstalled.Clear();
			CComRegistry.Register(typeof(CBarModule).Assembly);
			CBrowserWindow oWindow = new CBrowserWindow("http://www.blue-widgets.example/");
			try
			{
				oWindow.Show();
				CHost.Pump(() => oWindow.oBrowser.aBands.OfType<CExplorerBar>().Any(o => o.aCalls.Contains("OnConnect")), 15);
				CExplorerBar oBar = oWindow.oBrowser.aBands.OfType<CExplorerBar>().Single();
				Assert.Equal(new[] { "OnBeforeShow", "OnConnect" }, oBar.aCalls);
				Assert.True(oBar.Visible);
				Assert.Same(oWindow, oBar.FindForm());
			}
			finally
			{
				oWindow.Close();
				ADXIEModule.UnregisterIEModuleInternal(typeof(CBarModule));
				CComRegistry.aInstalled.Clear();
				CComRegistry.aInstalled.AddRange(aInstalled);
			}
		}
	}
}
