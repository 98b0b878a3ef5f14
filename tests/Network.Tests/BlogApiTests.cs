using System;
using System.Net;
using System.Xml;
using libSystem;
using Xunit;

namespace Network.Tests
{
	/// <summary>
	/// Posting an entry through the Atom APIs of Blog-City, Blogger (https) and TypePad (WSSE):
	/// each finds its blog's post link, then posts; the stand-in keeps the entry.
	/// </summary>
	[Collection( "Web" )]
	public class BlogApiTests
	{
		private CWebFixture m_oFixture = null;

		public BlogApiTests( CWebFixture a_oFixture ) { m_oFixture = a_oFixture; }

		private string sKeptEntry( string a_sTitle )
		{
			return m_oFixture.oWeb.oData.oaBlogEntries.Find( delegate( string sEntry ) { return sEntry.Contains( ">" + a_sTitle + "</title>" ); } );
		}

		private static string sAlternateLink( string a_sReply )
		{
			XmlDocument oReply = new XmlDocument();
			oReply.LoadXml( a_sReply );
			foreach( XmlElement oLink in oReply.GetElementsByTagName( "link" ) )
				if( oLink.GetAttribute( "rel" ) == "alternate" ) return oLink.GetAttribute( "href" );
			return null;
		}

		[Fact]
		public void BlogCity_PostEntry_PostsToTheBlogOfTheUrl()
		{
			string sPostUri = csBlogCityApi.PostURI( "widgetblog.blog-city.com", "blogger-demo", "blog-pass" );
			string sReply = csBlogCityApi.PostEntry( "widgetblog.blog-city.com", "blogger-demo", "blog-pass", "City <b>widgets</b>", "widgets", "Blue & cheap.", "http://www.blue-widgets.example/" );

			Assert.Equal( "http://xmlrpc.blog-city.com/rpc/index.cfm?blog=wb1", sPostUri );
			Assert.StartsWith( "http://widgetblog.blog-city.com/archives/", sAlternateLink( sReply ) );
			string sEntry = sKeptEntry( "City widgets" );
			Assert.NotNull( sEntry );
			Assert.Contains( "Blue &amp; cheap.<br/><br/><span", sEntry );
			Assert.Contains( "window.open('http://www.blue-widgets.example/')", sEntry );
		}

		[Fact]
		public void Blogger_PostEntry_PostsOverHttps()
		{
			string sReply = csBloggerAtomApi.PostEntry( "widgetnotes.blogspot.com", "blogger-demo", "blog-pass", "Notes on widgets", "widgets", "Widgets, noted.", "http://www.widget-news.example/" );

			Assert.StartsWith( "http://widgetnotes.blogspot.com/archives/", sAlternateLink( sReply ) );
			Assert.Contains( "Widgets, noted.", sKeptEntry( "Notes on widgets" ) );
		}

		[Fact]
		public void Typepad_PostEntry_SignsWithWsse()
		{
			string sReply = csTypepadAtomApi.PostEntry( "widgets.typepad.com", "tp-demo", "tp-pass", "TypePad widgets", "widgets", "Widgets & more.", "http://www.blue-widgets.example/" );

			Assert.StartsWith( "http://widgets.typepad.com/archives/", sAlternateLink( sReply ) );
			string sEntry = sKeptEntry( "TypePad widgets" );
			Assert.Contains( "<dc:subject>widgets</dc:subject>", sEntry );
			Assert.Contains( "<a href=\"http://www.blue-widgets.example/\">Read more</a>", sEntry );
		}

		[Fact]
		public void WrongPassword_IsRefused()
		{
			Assert.ThrowsAny<XmlException>( () => csBloggerAtomApi.PostEntry( "widgetnotes.blogspot.com", "blogger-demo", "wrong", "Refused", "", "x", "http://x.example/" ) );
			Assert.Throws<WebException>( () => csTypepadAtomApi.PostEntry( "widgets.typepad.com", "tp-demo", "wrong", "Refused", "", "x", "http://x.example/" ) );
			Assert.Null( sKeptEntry( "Refused" ) );
		}
	}
}
