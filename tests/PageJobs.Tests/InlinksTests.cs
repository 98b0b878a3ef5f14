using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>Yahoo inlinks of the domain and the page on the caption (CYahooInlinksPlugin), and the inlinks form.</summary>
	[Collection("Pages")]
	public class InlinksTests
	{
		public InlinksTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void TheCaptionShowsThePagesAndTheDomainsInlinksAndTheButtonOpensTheInlinksForm()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/catalog.html");
			formYahooInlinks oInlinks = null;
			try
			{
				// One other site links to the catalog, three other pages to the site.
				Assert.Equal("Inlinks: 1 (3)", CUser.sCaption(oWindow, "tsSplitButtonInlinks"));
				CUser.Navigate(oWindow, "http://www.blue-widgets.example/");
				Assert.Equal("Inlinks: 3", CUser.sCaption(oWindow, "tsSplitButtonInlinks"));

				((ToolStripSplitButton)CHost.oItem(oWindow, "tsSplitButtonInlinks")).PerformButtonClick();
				oInlinks = CUser.oWaitForm<formYahooInlinks>();
				Assert.NotNull(oInlinks);
				Assert.Equal("www.blue-widgets.example - inlinks", CUser.oOnThread(oInlinks, () => oInlinks.Text));
				Assert.Equal("www.blue-widgets.example", CUser.oOnThread(oInlinks, () => CUser.oControl<Label>(oInlinks, "labelDomain").Text));
			}
			finally
			{
				CUser.CloseAll<formYahooInlinks>();
				oWindow.Close();
			}
		}
	}
}
