using System.Linq;
using ObroVik.IE;
using Xunit;

namespace ObroVik.IE.Tests
{
	public class BarTests
	{
		[Fact]
		public void ExplorerBarIsSitedAndShownWithItsConnectAndBeforeShow()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			try
			{
				((IObjectWithSite)oModule).SetSite(oBrowser);
				TestBrowser.Pump(() => oBrowser.Bands.OfType<TestBar>().Any(o => o.Calls.Contains("OnConnect")));
				TestBar oBar = oBrowser.Bands.OfType<TestBar>().Single();

				Assert.Same(oBar, oModule.Bar.BarObj);
				Assert.Equal(new object[] { "OnBeforeShow", "OnConnect" }, oBar.Calls.ToArray());
				Assert.True(oBar.Visible);
			}
			finally
			{
				ModuleTests.Release(oBrowser, oModule);
			}
		}
	}
}
