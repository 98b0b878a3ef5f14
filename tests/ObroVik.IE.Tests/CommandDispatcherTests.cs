using System.Collections;
using ObroVik.IE;
using Xunit;

namespace ObroVik.IE.Tests
{
	public class CommandDispatcherTests
	{
		[Fact]
		public void DispatchersRunTheItemOfTheIdWithTheWindowsDocument()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			ArrayList aClicks = new ArrayList();
			oModule.MenuItem.OnClick += (oSender, oDoc) => aClicks.Add(new object[] { oSender, oDoc });
			oModule.Command.OnClick += (oSender, oDoc) => aClicks.Add(new object[] { oSender, oDoc });
			try
			{
				((IObjectWithSite)oModule).SetSite(oBrowser);
				ADXIEModule.ADXIEContextMenuCommandDispatcher oMenu = new ADXIEModule.ADXIEContextMenuCommandDispatcher();
				ADXIEModule.ADXIECommandDispatcher oCommands = new ADXIEModule.ADXIECommandDispatcher();
				oMenu.ExecuteMenuItem(oBrowser, 0);
				oCommands.ExecuteCommand(oBrowser, 0);
				// Ids past the end of either list run nothing.
				oMenu.ExecuteMenuItem(oBrowser, 1);
				oCommands.ExecuteCommand(oBrowser, 1);

				Assert.Equal(2, aClicks.Count);
				Assert.Equal(new object[] { oModule.MenuItem, oBrowser.document }, aClicks[0]);
				Assert.Equal(new object[] { oModule.Command, oBrowser.document }, aClicks[1]);
			}
			finally
			{
				ModuleTests.Release(oBrowser, oModule);
			}
		}
	}
}
