using System.Linq;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>The Alexa and Inlinks links of an annotated result (EPT_COMMAND) open the toolbar's forms instead of a page.</summary>
	[Collection("Pages")]
	public class EptCommandTests
	{
		public EptCommandTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void AnAlexaOrInlinksLinkOfAResultIsCancelledAndOpensItsFormForThatHost()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			formAlexa oAlexa = null;
			formYahooInlinks oInlinks = null;
			try
			{
				CHost.WaitSignedIn(oWindow);
				string sResults = "http://www.google.com/search?hl=en&q=blue+widgets";
				CUser.Navigate(oWindow, sResults);
				// The window shows each result's block as the toolbar wrote it, and lists its links.
				string[] asBlocks = CResultsPage.asWaitBlocks(oWindow, 5);
				CHost.Pump(() => asBlocks.All(s => CResultsPage.sShown(oWindow).Contains(s.Replace(" ", ""))), 5);
				foreach (string sBlock in asBlocks)
					Assert.Contains(sBlock.Replace(" ", ""), CResultsPage.sShown(oWindow));

				string sAlexaLink = CResultsPage.sCommandLink(oWindow, "www.widget-news.example", "alexa_data");
				Assert.Equal("http://www.widget-news.example/reviews.html?EPT_COMMAND=alexa_data", sAlexaLink);
				CResultsPage.ClickLink(oWindow, sAlexaLink);
				oAlexa = CUser.oWaitForm<formAlexa>();
				Assert.Equal("www.widget-news.example - Alexa ranking graph", CUser.oOnThread(oAlexa, () => oAlexa.Text));
				Assert.Equal(sResults, oWindow.oBrowser.LocationURL);
				// The user reads the site's data and closes the form.
				System.Windows.Forms.ListView oList = CUser.oControl<System.Windows.Forms.ListView>(oAlexa, "listAlexaData");
				CHost.Pump(() => CUser.oOnThread(oAlexa, () => oList.Items.Count) == 6);
				Assert.Equal("Widget News", CUser.oOnThread(oAlexa, () => oList.Items[0].SubItems[1].Text));
				CUser.Close(oAlexa);

				string sInlinksLink = CResultsPage.sCommandLink(oWindow, "www.blue-widgets.example", "inlinks");
				CResultsPage.ClickLink(oWindow, sInlinksLink);
				oInlinks = CUser.oWaitForm<formYahooInlinks>();
				Assert.Equal("www.blue-widgets.example - inlinks", CUser.oOnThread(oInlinks, () => oInlinks.Text));
				Assert.Equal(sResults, oWindow.oBrowser.LocationURL);
				// The page and its blocks are still there.
				Assert.Equal(5, CResultsPage.asBlocks(oWindow).Length);
			}
			finally
			{
				CUser.CloseAll<formAlexa>();
				CUser.CloseAll<formYahooInlinks>();
				oWindow.Close();
			}
		}
	}
}
