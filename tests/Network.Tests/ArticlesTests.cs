using libSystem.Web.Content;
using Xunit;

namespace Network.Tests
{
	/// <summary>The article search of the content wizard (CeZineArticles).</summary>
	[Collection( "Web" )]
	public class ArticlesTests
	{
		[Fact]
		public void CeZineArticles_ASearchAgainKeepsEachArticleOnce()
		{
			CeZineArticles oArticles = new CeZineArticles();

			int iFound = oArticles.iGetArticleList( "blue widgets" );

			Assert.True( iFound > 0 );
			Assert.Equal( iFound, oArticles.iGetArticleList( "blue widgets" ) );
		}
	}
}
