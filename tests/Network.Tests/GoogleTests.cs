using System.Collections;
using libSystem;
using Xunit;

namespace Network.Tests
{
	/// <summary>Google's hit count, PageRank and ads, and the two results-page parsers.</summary>
	[Collection( "Web" )]
	public class GoogleTests
	{
		[Fact]
		public void CWebServices_ReadsTheHitCount_AndThePageRank()
		{
			Assert.Equal( 1250000, CWebServices.lGetGooglePhrasePopularity( "blue widgets" ) );
			Assert.Equal( 4, CWebServices.iGetGooglePageRank( "http://www.blue-widgets.example/catalog.html" ) );
		}

		[Fact]
		public void CWebServices_NoResults_OrUnknownSite_GiveMinusOne()
		{
			Assert.Equal( -1, CWebServices.lGetGooglePhrasePopularity( "zzyzx quuxwidget" ) );
			Assert.Equal( -1, CWebServices.iGetGooglePageRank( "http://www.nowhere.example/" ) );
		}

		[Fact]
		public void CGoogleUtils_ReadsThePageRank_AndTheHitCount()
		{
			Assert.Equal( 5, CGoogleUtils.iPageRank( "http://www.blue-widgets.example/" ) );
			Assert.Equal( -1, CGoogleUtils.iPageRank( "http://www.nowhere.example/" ) );
			Assert.Equal( 1250000, CGoogleUtils.lPhrasePopularity( "blue widgets" ) );
		}

		[Fact]
		public void CGoogleUtils_sWebSearchRequest_DropsPunctuation()
		{
			Assert.Equal( "http://www.google.com/search?hl=en&gl=us&q=cheap+blue+widgets", CGoogleUtils.sWebSearchRequest( "cheap, blue widgets!" ) );
		}

		[Fact]
		public void CGoogleUtils_ReadsTheAdsOfAResultsPage()
		{
			string sPage = csHttp.GetDocumentFromUrl( CWebServices.sGetGoogleWebSearchRequest( "blue widgets" ) );

			ArrayList oaAds = CGoogleUtils.oaAdwordsAllItems( sPage );

			Assert.Equal( 3, oaAds.Count );
			CAdwordsItem oTop = (CAdwordsItem)oaAds[0];
			Assert.Equal( "Cheap Blue Widgets", oTop.sTitle );
			Assert.Equal( "www.blue-widgets.example", oTop.sDisplayedUrl );
			Assert.Equal( "http://www.blue-widgets.example/", oTop.sDestinationUrl );
			Assert.Equal( "Every shade of blue. Ships today.", oTop.sDescription );
			CAdwordsItem oSide = (CAdwordsItem)oaAds[2];
			Assert.Equal( "Widget Reviews", oSide.sTitle );
			Assert.Equal( "http://www.widget-news.example/reviews.html", oSide.sDestinationUrl );
		}

		[Fact]
		public void ResultsPageParsers_ReadTheResults()
		{
			string sPage = csHttp.GetDocumentFromUrl( CWebServices.sGetGoogleWebSearchRequest( "blue widgets" ) );
			csSeGoogleWebParser oSeParser = new csSeGoogleWebParser( "Google", 0, 5 );

			ArrayList oaResults = new csGoogleWebParser().ParseDocument( sPage );
			ArrayList oaSeResults = oSeParser.ParseDocument( sPage );

			Assert.NotEmpty( oaResults );
			csSeResult oFirst = (csSeResult)oaResults[0];
			Assert.StartsWith( "http://www.blue-widgets.example/", oFirst.LinkRefference );
			Assert.NotEqual( string.Empty, oFirst.LinkTitle );
			Assert.NotEqual( string.Empty, oFirst.Description );
			Assert.Equal( oFirst.LinkRefference.Substring( 7 ), oFirst.EndLink );
			Assert.Equal( 1250000, oSeParser.SearchEngineSpecifiedResults );
			Assert.InRange( oaSeResults.Count, 1, 5 );
			Assert.Equal( oFirst.LinkRefference, ( (csSeResult)oaSeResults[0] ).LinkRefference );
			Assert.Equal( oFirst.LinkTitle, ( (csSeResult)oaSeResults[0] ).LinkTitle );
		}
	}
}
