/*
 * Fetches a keyword-popularity results page for the root keyword, using the stored username and
 * password, and turns its table rows into keyword entries with search counts. Before reading rows,
 * it also reads the remaining daily allowance from the login page into iQueriesLeft. Row parsing
 * splits the HTML on '<' and walks the pieces with a small state machine that expects the page's
 * fixed markup. Each completed row is added through the base class.
 */
using System;
using System.Web;
using System.Management;

namespace libSystem.Utils.Keywords2
{
	public class CKeywordsWordTracker : CKeywordsWithParser
	{
		public CKeywordsWordTracker( string a_sRootKeyword ) : base(a_sRootKeyword)
		{

		}


		public override int iParse()
		{
			string sDoc = GetKeywordsHtmlDocument();
			// Returns -1 when the page could not be fetched; otherwise returns the number of
			// stored keywords.
			if( sDoc == null )
				return -1;

			return ParseDocument( sDoc );
		}


		public void ParseQueriesLeft( )
		{
			string sContent = csHttp.GetDocumentFromUrl( m_sLoginUrl, sUsername, sPassword );
			if( sContent == null )
				return;

			// Takes the text after the label's next '>' up to "&nbsp;keyword". For example, ">\n
			// 250&nbsp;keywords" becomes "250". A missing marker or non-numeric text leaves the
			// previous value in place.
			int iStart = sContent.IndexOf( "Daily allowance remaining:" );
			if( iStart < 0 )
				return;

			iStart = sContent.IndexOf( ">", iStart );
			if( iStart < 0 )
				return;

			iStart = iStart + 1;
			sContent = sContent.Substring( iStart );

			sContent = sContent.Replace( "\r", string.Empty );
			sContent = sContent.Replace( "\n", string.Empty );
			sContent = sContent.Trim();

			int iEnd = sContent.IndexOf("&nbsp;keyword");
			if( iEnd < 0 )
				return;

			sContent = sContent.Substring( 0, iEnd );
			
			try { m_iQueriesLeft = Int32.Parse( sContent ); }
			catch(System.Exception e ) { Console.WriteLine( e.ToString() ); }
		}


		private int ParseDocument( string a_sHtmlString )
		{
			ParseQueriesLeft();

			int iParsed	= 0;
			// Splitting on '<' makes each piece begin with a tag's text, which is what lets the
			// StartsWith checks match tags.
			string[] sa	= a_sHtmlString.Split('<');

			State	state	= State.NOTHING;
			CKeyword		k		= null;

			foreach( string s in sa )
			{
				switch( state )
				{
					case State.NOTHING:
						// Within a row the pieces must arrive in this order: row, phrase cell,
						// link, count cell, prediction cell, final link. A piece that does not
						// match leaves the state unchanged.
						if( s.StartsWith("tr align='center'>") )
						{
							k = new CKeyword();
							state = State.IS_PHRASE;
						}
						break;

					case State.IS_PHRASE:
						if( s.StartsWith("td align='left' width='230'>") )
						{
							state = State.PHRASE_INFO;
						}
						break;

					case State.PHRASE_INFO:
					{
						if( s.StartsWith("a href=") )
						{
							// After splitting the link on '=', the third field holds the keyword:
							// its last 9 characters are removed and '+' becomes a space. The
							// fourth field starts with the search count, which ends at a quote; if
							// the count fails to parse, the error is printed and the count stays
							// unset.
							string[] sa2 = s.Split('=');
							string sKeyword = sa2[2];
							sKeyword = sKeyword.Remove(sKeyword.Length-9, 9 );
							sKeyword = sKeyword.Replace( "+"," ");
							k.sKeyword = sKeyword;

							string sValue = sa2[3];
							sa2 = sValue.Split('"');
							sValue = sa2[0];
							try { k.iSearches = Int32.Parse( sValue ); }
							catch(System.Exception e ) { Console.WriteLine( "Error parsing count: " + e.Message ); }

							iParsed ++;
						}
						else
							if( s.StartsWith("td class='normal' bgcolor=") )
								state = State.PHRASE_COUNT;
						
						break;
					}

					case State.PHRASE_COUNT:
						if( s.StartsWith("td class='normal' width=") )
							state = State.PHRASE_PREDICT;
						break;

					case State.PHRASE_PREDICT:
						if( s.StartsWith("td width='10'") )
							state = State.PHRASE_DIG;
						break;

					case State.PHRASE_DIG:
						if( s.StartsWith("a href=") )
						{
							string sResult = s.Remove( 0, 10 );
							sResult = sResult.Remove( sResult.Length-2, 2 );
							// A keyword is added only when the row's final link is reached, after
							// which scanning looks for the next row.
							Add( k );
							state = State.NOTHING;
						}
						break;
				}
			}

			return oKeywords.Count;
		}


		private string GetKeywordsHtmlDocument( )
		{
			// The keyword is URL-encoded, spaces as '+'.
			string sGetString	= m_sUrl + HttpUtility.UrlEncode(sRootKeyword);
			return csHttp.GetDocumentFromUrl( sGetString, sUsername, sPassword );
		}


		#region PROPERTIES

		private const string m_sUrl				= "https://www.wordtracker.com/database/frames/popularitysearchframes.php?frames=on&userkeyword=";
		private const string m_sLoginUrl		= "https://www.wordtracker.com/database/";
		private string		m_sUsername			= string.Empty;
		private string		m_sPassword			= string.Empty;
		/// <summary>
		/// Stays -1 until a remaining-allowance value has been parsed.
		/// </summary>
		private int			m_iQueriesLeft		= -1;


		public string sURL
		{
			get{ return m_sUrl; }
		}


		public string sUsername
		{
			get{ return m_sUsername; }
			set{ m_sUsername = value; }
		}


		public string sPassword
		{
			get{ return m_sPassword; }
			set{ m_sPassword = value; }
		}

		public int iQueriesLeft
		{
			get{ return m_iQueriesLeft; }
		}


		private enum State
		{ 
			NOTHING,
			IS_PHRASE,
			PHRASE_INFO,
			PHRASE_COUNT,
			PHRASE_PREDICT,
			PHRASE_DIG
		}
		#endregion
	}
}
