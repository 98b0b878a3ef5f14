using libSystem;
using Xunit;

namespace Network.Tests
{
	/// <summary>Both RSS readers on IM News Watch's feed (the data's news, newest first).</summary>
	[Collection( "Web" )]
	public class RssDocumentTests
	{
		private const string FEED = "http://www.imnewswatch.com/rss.xml";

		[Fact]
		public void csRssDocument_ReadsTheVersionAndItems()
		{
			csRssDocument oFeed = new csRssDocument( FEED );

			Assert.Equal( "2.0", oFeed.Version );
			Assert.Equal( 4, oFeed.Items.Count );
			Assert.Equal( "Search engine updates its ranking of shopping sites", oFeed.Items[0].Title );
			Assert.Equal( "http://www.widget-news.example/", oFeed.Items[0].Link );
			Assert.Equal( "Shopping sites saw their rankings move this week.", oFeed.Items[0].Description );
			Assert.EndsWith( " GMT", oFeed.Items[0].PubDate );
			Assert.Equal( "Affiliate networks report record sales", oFeed.Items[3].Title );
		}

		[Fact]
		public void csRssDocument2_ReadsTheItems()
		{
			csRssDocument2 oFeed = new csRssDocument2( FEED );

			Assert.Equal( 4, oFeed.Items.Count );
			Assert.Equal( "Pay-per-click prices rise for the holiday season", oFeed.Items[1].Title );
			Assert.Equal( "http://www.keyword-goldmine.example/", oFeed.Items[1].Link );
			Assert.Equal( "Advertisers paid more a click than a month ago.", oFeed.Items[1].Description );
			Assert.EndsWith( " GMT", oFeed.Items[1].PubDate );
		}

		[Fact]
		public void Readers_OfAPageThatIsNoFeed_HaveNoItems()
		{
			Assert.Equal( 0, new csRssDocument2( "http://www.imnewswatch.com/" ).Items.Count );
			Assert.Equal( 0, new csRssDocument2( "http://www.imnewswatch.com/no-feed.xml" ).Items.Count );
			Assert.Equal( 0, new csRssDocument( "http://www.imnewswatch.com/no-feed.xml" ).Items.Count );
		}
	}
}
