using IEHost;
using IEHost.Tests;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>PageRank of the page and of its domain on the toolbar caption (CGooglePagerank).</summary>
	[Collection("Pages")]
	public class PagerankTests
	{
		public PagerankTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void TheCaptionShowsThePagesRankAndItsDomainsAndNAForASiteThePagerankServerDoesNotKnow()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/catalog.html");
			try
			{
				// The catalog has 4 and its domain 5: both show; the home page has the domain's 5, shown once.
				Assert.Equal("PR: 4 (5)", CUser.sCaption(oWindow, "tsSplitButtonPageRank"));
				CUser.Navigate(oWindow, "http://www.blue-widgets.example/");
				Assert.Equal("PR: 5", CUser.sCaption(oWindow, "tsSplitButtonPageRank"));

				// The server answers neither URL (-1 each): the caption reads NA.
				CUser.Navigate(oWindow, "http://www.gadget-forum.example/");
				Assert.Equal("PR: NA", CUser.sCaption(oWindow, "tsSplitButtonPageRank"));
			}
			finally
			{
				oWindow.Close();
			}
		}
	}
}
