using System;
using System.Collections;
using System.Collections.Generic;
using libSystem.Utils.Keywords;
using libSystem.Utils.Keywords2;
using Xunit;

namespace Network.Tests
{
	/// <summary>
	/// Keyword suggestions of the v1 parsers and of Keywords2 from Overture and WordTracker, and a
	/// keyword's Google competition. The WordTracker-related classes are internal to libSystem, so
	/// they are made by name and used through their public base (IKeywordsParser,
	/// CKeywordsWithParser), as libSystem's own code would use them.
	/// </summary>
	[Collection( "Web" )]
	public class KeywordsTests
	{
		private static object oInternal( string a_sTypeName, params object[] a_oaArguments )
		{
			Type oType = typeof( IKeywordsParser ).Assembly.GetType( a_sTypeName, true );
			return Activator.CreateInstance( oType, a_oaArguments );
		}

		private static Dictionary<string, int> oByName( ArrayList a_oaPhrases )
		{
			Dictionary<string, int> oResult = new Dictionary<string, int>();
			foreach( Phrase oPhrase in a_oaPhrases ) oResult[oPhrase.Name] = oPhrase.Count;
			return oResult;
		}

		[Fact]
		public void ParserOverture_ReadsTheSuggestionsWithTheirCounts()
		{
			Dictionary<string, int> oaPhrases = oByName( new ParserOverture().GetResults( "blue widgets" ) );

			Assert.Equal( 3, oaPhrases.Count );
			Assert.Equal( 52311, oaPhrases["blue widgets"] );
			Assert.Equal( 14020, oaPhrases["cheap blue widgets"] );
			Assert.Equal( 6120, oaPhrases["blue widgets for sale"] );
		}

		[Fact]
		public void ParserWordTracker_ReadsPhrasesAndDigLinks_AndTheAllowance()
		{
			ParserWordTracker oParser = new ParserWordTracker();
			oParser.User = "wt-demo";
			oParser.Password = "wt-pass";

			ArrayList oaPhrases = oParser.GetResults( "blue widgets" );
			oParser.SetDigsLeft();

			Assert.Equal( 3, oaPhrases.Count );
			Phrase oFirst = (Phrase)oaPhrases[0];
			Assert.Equal( "blue widgets", oFirst.Name );
			Assert.Equal( 1840, oFirst.Count );
			Assert.Equal( "dig.php?keyword=blue+widgets", oFirst.DigURL );
			Assert.InRange( oParser.DigsRemaining, 1, 249 );
			// The account's name and password go to WordTracker over TLS only.
			Assert.StartsWith( "https://", oParser.URL );
		}

		[Fact]
		public void ParserWordTracker_WrongPassword_GivesNull_AndKeepsTheAllowanceUnknown()
		{
			ParserWordTracker oParser = new ParserWordTracker();
			oParser.User = "wt-demo";
			oParser.Password = "wrong";

			Assert.Null( oParser.GetResults( "blue widgets" ) );
			oParser.SetDigsLeft();
			Assert.Equal( -1, oParser.DigsRemaining );
		}

		[Fact]
		public void ParserWTrelated_ReadsTheRelatedKeywords()
		{
			IKeywordsParser oParser = (IKeywordsParser)oInternal( "libSystem.Utils.Keywords.ParserWTrelated" );
			oParser.User = "wt-demo";
			oParser.Password = "wt-pass";

			ArrayList oaPhrases = oParser.GetResults( "red widgets" );
			Assert.StartsWith( "https://", oParser.URL );

			List<string> oaNames = new List<string>();
			foreach( Phrase oPhrase in oaPhrases ) oaNames.Add( oPhrase.Name );
			Assert.Contains( "widgets", oaNames );
			Assert.Contains( "blue widgets", oaNames );
			Assert.DoesNotContain( "red widgets", oaNames );
			Assert.DoesNotContain( "keyword research", oaNames );

			// An ampersand is part of the phrase, not the start of another parameter.
			oaNames.Clear();
			foreach( Phrase oPhrase in oParser.GetResults( "widgets & keyword research" ) ) oaNames.Add( oPhrase.Name );
			Assert.Contains( "keyword research", oaNames );
		}

		[Fact]
		public void CKeywordsOverture_ParsesTheKeywords()
		{
			CKeywordsOverture oKeywords = new CKeywordsOverture( "blue widgets" );

			int iCount = oKeywords.iParse();

			Assert.Equal( 3, iCount );
			Assert.Equal( 52311, oKeywords.oKeywords["blue widgets"].iSearches );
			Assert.Equal( 52311 + 14020 + 6120, oKeywords.iTotalSearches );
		}

		[Fact]
		public void CKeywordsWordTrackerRelated_ParsesTheKeywords_AndTheQueriesLeft()
		{
			CKeywordsWithParser oKeywords = (CKeywordsWithParser)oInternal( "libSystem.Utils.Keywords2.CKeywordsWordTrackerRelated", "blue widgets" );
			oKeywords.GetType().GetProperty( "sUsername" ).SetValue( oKeywords, "wt-demo", null );
			oKeywords.GetType().GetProperty( "sPassword" ).SetValue( oKeywords, "wt-pass", null );

			int iCount = oKeywords.iParse();

			Assert.True( iCount > 0 );
			Assert.Equal( iCount, oKeywords.oKeywords.Count );
			Assert.True( oKeywords.oKeywords.ContainsKey( "widgets" ) );
			Assert.InRange( (int)oKeywords.GetType().GetProperty( "iQueriesLeft" ).GetValue( oKeywords, null ), 1, 249 );
		}

		[Fact]
		public void CKeyword_CheckCompetition_ReadsGooglesHitCount()
		{
			CKeyword oKeyword = new CKeyword( "blue widgets" );
			CKeyword oCalledBack = null;
			oKeyword.Callback = delegate( object oSender ) { oCalledBack = (CKeyword)oSender; };

			oKeyword.CheckCompetition();

			Assert.Equal( 1250000, oKeyword.iCompetition );
			Assert.Same( oKeyword, oCalledBack );
		}

		[Fact]
		public void CKeyword_CheckCompetition_WithoutHits_IsZero()
		{
			CKeyword oKeyword = new CKeyword( "zzyzx quuxwidget" );
			oKeyword.Callback = delegate( object oSender ) { };

			oKeyword.CheckCompetition();

			Assert.Equal( 0, oKeyword.iCompetition );
		}
	}
}
