using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using libSystem;
using Xunit;

namespace Network.Tests
{
	/// <summary>csHttp's fetches and posts, as callers make them, through the stand-in.</summary>
	[Collection( "Web" )]
	public class csHttpTests
	{
		private const string WORDTRACKER_ALLOWANCE = "http://wordtracker.com/database/";
		private const string ALEXA_GRAPH = "http://traffic.alexa.com/graph?u=www.blue-widgets.example&w=400&h=220&r=6m";
		private CWebFixture m_oFixture = null;

		public csHttpTests( CWebFixture a_oFixture ) { m_oFixture = a_oFixture; }

		[Fact]
		public void ExtractServerFromUrl_DropsTheSecureScheme()
		{
			Assert.Equal( "www.example.com", csHttp.ExtractServerFromUrl( "https://WWW.Example.com/a/b" ) );
		}

		[Fact]
		public void GetDocumentFromUrl_FetchesThePage()
		{
			string sPage = csHttp.GetDocumentFromUrl( "http://www.blue-widgets.example/catalog.html" );

			Assert.Contains( "<title>Blue widget catalog</title>", sPage );
			Assert.Contains( "small blue widgets, large blue widgets", sPage );
		}

		[Fact]
		public void GetANSIDocumentFromUrl1_TurnsTypographicQuotesToAsciiAndKeepsOtherLetters()
		{
			string sPage = csHttp.GetANSIDocumentFromUrl1( "http://www.gadget-forum.example/ru.html" );

			Assert.Contains( "Москва и Нижний Новгород: 'new' gadgets, \"old\" gadgets.", sPage );
		}

		[Fact]
		public void GetDocumentFromUrl_MissingPage_GivesNull()
		{
			Assert.Null( csHttp.GetDocumentFromUrl( "http://www.blue-widgets.example/no-such-page.html" ) );
		}

		[Fact]
		public void GetDocumentFromUrl_WithCredentials_AnswersTheAccount_AndRefusesAWrongPassword()
		{
			string sPage = csHttp.GetDocumentFromUrl( WORDTRACKER_ALLOWANCE, "wt-demo", "wt-pass" );
			string sRefused = csHttp.GetDocumentFromUrl( WORDTRACKER_ALLOWANCE, "wt-demo", "wrong" );

			Assert.Contains( "Welcome wt-demo", sPage );
			Assert.Contains( "Daily allowance remaining:", sPage );
			Assert.Null( sRefused );
		}

		[Fact]
		public void GetDocumentFromUrl_WithHeaders_SendsThem()
		{
			WebHeaderCollection oaHeaders = new WebHeaderCollection();
			oaHeaders.Add( "Authorization", "Basic " + Convert.ToBase64String( Encoding.UTF8.GetBytes( "wt-demo:wt-pass" ) ) );

			string sPage = csHttp.GetDocumentFromUrl( WORDTRACKER_ALLOWANCE, oaHeaders );

			Assert.Contains( "Welcome wt-demo", sPage );
		}

		[Fact]
		public void GetImageFromURL_ReadsTheImage()
		{
			using( Image oImage = csHttp.GetImageFromURL( ALEXA_GRAPH ) )
			{
				Assert.Equal( 400, oImage.Width );
				Assert.Equal( 220, oImage.Height );
			}
		}

		[Fact]
		public void ByteFetches_ReturnTheWholeBody()
		{
			byte[] baPng = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' };

			byte[] baBytes = csHttp.baGetBytesFromUrl( ALEXA_GRAPH );
			MemoryStream oStream = csHttp.oGetMemoryStreamFromUrl( ALEXA_GRAPH );
			MemoryStream oRewound = csHttp.GetStreamFromURL( ALEXA_GRAPH );

			Assert.Equal( baPng, new ArraySegment<byte>( baBytes, 0, 4 ) );
			Assert.Equal( baBytes, oStream.ToArray() );
			Assert.Equal( 0, oRewound.Position );
			Assert.Equal( baBytes, oRewound.ToArray() );
		}

		[Fact]
		public void ByteFetches_OfAMissingResource_ThrowOrGiveNull()
		{
			Assert.Throws<WebException>( () => csHttp.baGetBytesFromUrl( "http://traffic.alexa.com/graph?u=www.nowhere.example" ) );
			Assert.Null( csHttp.GetStreamFromURL( "http://traffic.alexa.com/graph?u=www.nowhere.example" ) );
			Assert.Null( csHttp.GetStreamFromURL( string.Empty ) );
		}

		[Fact]
		public void HttpPostRequest_PostsTheForm()
		{
			string sPage = csHttp.HttpPostRequest( "http://adwords.google.com/select/TrafficEstimatorSandbox", "keywords=blue+widgets%0Ared+widgets" );

			Assert.Contains( "<td>blue widgets</td><td>$0.35 - $1.10</td>", sPage );
			Assert.Contains( "<td>red widgets</td><td>-</td>", sPage );
		}

		[Fact]
		public void sHTTPPostRequest_PostsXml()
		{
			string sCall = "<?xml version=\"1.0\"?><methodCall><methodName>weblogUpdates.ping</methodName><params>" +
				"<param><value>Widget Notes</value></param><param><value>http://widgetnotes.blogspot.com/</value></param></params></methodCall>";

			string sReply = csHttp.sHTTPPostRequest( "http://rpc.pingomatic.com", sCall, "text/xml" );

			Assert.Contains( "<name>flerror</name><value><boolean>0</boolean>", sReply );
			Assert.Contains( "rpc.pingomatic.com weblogUpdates.ping Widget Notes http://widgetnotes.blogspot.com/", m_oFixture.oWeb.oData.oaPings );
		}

		[Fact]
		public void sHTTPPostRequest_ErrorStatus_GivesEmpty()
		{
			Assert.Equal( string.Empty, csHttp.HttpPostRequest( "http://www.blue-widgets.example/no-such-form", "a=1" ) );
		}
	}
}
