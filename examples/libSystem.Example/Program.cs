// An example caller of libSystem: fetches a page and its PageRank, gets keyword suggestions with
// their Google competition, reads a news feed and pings the weblog services. Every request goes
// to the internet, or to stubs/Web when http_proxy names it (see the README).
using System;
using System.Text.RegularExpressions;
using libSystem;
using libSystem.Utils.Keywords2;

namespace libSystem.Example
{
	public static class Program
	{
		public static int Main( string[] a_saArgs )
		{
			string sSite = a_saArgs.Length > 0 ? a_saArgs[0] : "http://www.blue-widgets.example/";
			string sKeyword = a_saArgs.Length > 1 ? a_saArgs[1] : "blue widgets";

			string sPage = csHttp.GetDocumentFromUrl( sSite );
			if( sPage == null )
			{
				Console.Error.WriteLine( "Could not fetch " + sSite + " (is http_proxy set to the stand-in?)" );
				return 1;
			}
			Match oTitle = Regex.Match( sPage, "<title>(?<title>[^<]*)</title>", RegexOptions.IgnoreCase );
			Console.WriteLine( sSite + ": \"" + oTitle.Groups["title"].Value + "\", PageRank " + CWebServices.iGetGooglePageRank( sSite ) );

			CKeywordsOverture oaSuggestions = new CKeywordsOverture( sKeyword );
			Console.WriteLine( "Suggestions for \"" + sKeyword + "\": " + oaSuggestions.iParse() );
			foreach( CKeyword oKeyword in oaSuggestions.oKeywords.Values )
			{
				oKeyword.Callback = delegate( object oSender ) { };
				oKeyword.CheckCompetition();
				Console.WriteLine( "  " + oKeyword.sKeyword + ": " + oKeyword.iSearches + " searches, " + oKeyword.iCompetition + " competing pages" );
			}

			csRssDocument2 oFeed = new csRssDocument2( "http://www.imnewswatch.com/rss.xml" );
			Console.WriteLine( "News: " + oFeed.Items.Count + " items" );
			for( int i = 0; i < oFeed.Items.Count; i++ )
				Console.WriteLine( "  " + oFeed.Items[i].PubDate + "  " + oFeed.Items[i].Title );

			csWesitesPingServices oaServices = new csWesitesPingServices();
			for( int i = 0; i < oaServices.Count; i++ )
			{
				csWesitesPing oPing = new csWesitesPing();
				oPing.Ping( oaServices[i].URL, "Widget Notes", sSite );
				Console.WriteLine( "Ping " + oaServices[i].Name + ": " + ( oPing.Success ? "ok" : "failed" ) + " - " + oPing.Message );
			}
			return 0;
		}
	}
}
