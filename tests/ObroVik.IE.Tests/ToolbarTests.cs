using System.Collections;
using System.Linq;
using ObroVik.IE;
using Xunit;

namespace ObroVik.IE.Tests
{
	public class ToolbarTests
	{
		[Fact]
		public void ToolbarAndModuleReceiveNavigationEventsAndTheToolbarCancels()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			ArrayList aModuleCalls = new ArrayList();
			oModule.BeforeNavigate2 += e => aModuleCalls.Add("before " + e.Url);
			oModule.NavigateComplete2 += e => aModuleCalls.Add("complete " + e.Url);
			oModule.DocumentComplete += (oDisp, sUrl) => aModuleCalls.Add("document " + sUrl);
			try
			{
				((IObjectWithSite)oModule).SetSite(oBrowser);
				TestBrowser.Pump(() => oBrowser.Bands.OfType<TestToolbar>().Any());
				TestToolbar oToolbar = oBrowser.Bands.OfType<TestToolbar>().Single();
				ArrayList aToolbarCalls = new ArrayList();
				oToolbar.BeforeNavigate2 += e => { aToolbarCalls.Add("before " + e.Url); e.Cancel = ((string)e.Url).Contains("blocked"); };
				oToolbar.NavigateComplete2 += e => aToolbarCalls.Add("complete " + e.Url);
				oToolbar.DocumentComplete += (oDisp, sUrl) => aToolbarCalls.Add("document " + sUrl);

				Assert.True(oBrowser.Navigate("http://blocked.example/"));
				Assert.False(oBrowser.Navigate("http://page.example/"));

				string[] aExpected = { "before http://blocked.example/", "before http://page.example/", "complete http://page.example/", "document http://page.example/" };
				Assert.Equal(aExpected, aToolbarCalls.ToArray());
				Assert.Equal(aExpected, aModuleCalls.ToArray());
				Assert.Same(oBrowser, oToolbar.HTMLDocumentObj);
			}
			finally
			{
				ModuleTests.Release(oBrowser, oModule);
			}
		}
	}
}
