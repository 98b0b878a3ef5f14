/*
 * Fetches a keyword-popularity results page for a phrase, using the stored user name and password,
 * and turns it into Phrase objects. GetResults downloads the page through GetHtmlDocument and
 * hands it to ParseDocument. ParseDocument splits the HTML on '<' and walks the pieces with a
 * small state machine: a table row starts a phrase, and the link in the info cell gives its name
 * and count. The next link after the prediction cell gives its dig URL and completes the phrase.
 * SetDigsLeft separately reads the login page and stores the remaining daily allowance, which
 * DigsRemaining reports as -1 until a read succeeds.
 */
using System;
using System.Web;
using System.Collections;

namespace libSystem.Utils.Keywords
{
	/// <summary>
	/// Class to parse WordTracker web documents.
	/// </summary>
	public class ParserWordTracker : IKeywordsParser
	{
		#region Types

		/// <summary>
		/// Parsing stages, one per cell of a results row, in the order they are expected.
		/// </summary>
		private enum State
		{
			NOTHING,
			IS_PHRASE,
			PHRASE_INFO,
			PHRASE_COUNT,
			PHRASE_PREDICT,
			PHRASE_DIG
		}

		#endregion // Types

		#region Constants

		private const string m_Url = "https://www.wordtracker.com/database/frames/popularitysearchframes.php?frames=on&userkeyword=";
		private const string m_LoginUrl = "https://wordtracker.com/database/";

		#endregion // Constants

		#region Construction

		public ParserWordTracker()
		{
		}

		#endregion // Construction

		#region IKeywordsParser Members

		public ArrayList GetResults( string phrase )
		{
			string content = GetHtmlDocument( phrase );

			// A null page means the download failed, and callers then get null rather than an
			// empty list.
			if( null == content )
				return null;

			ArrayList arlPhrases = ParseDocument( content );

			return arlPhrases;
		}

		#endregion // IKeywordsParser Members

		/// <summary>
		/// Sets the remaining count of digs allowed by the user.
		/// </summary>
		public void SetDigsLeft()
		{
			string pageLogin = CWebDocument.CreateHtmlFromUrl( m_LoginUrl, User, Password );
			if( pageLogin == null )
				return; 

			int nPos = pageLogin.IndexOf( "Daily allowance remaining:" );
			if( nPos < 0 )
				return; 

			nPos = pageLogin.IndexOf( ">", nPos );
			if( nPos < 0 )
				return;
			nPos++;
			pageLogin = pageLogin.Substring( nPos );
			pageLogin = pageLogin.Replace( "\r", string.Empty );
			pageLogin = pageLogin.Replace( "\n", string.Empty );
			pageLogin = pageLogin.Trim();
			// The number is the text between the ">" after the label and "&nbsp;keyword", with
			// line breaks and outer spaces removed.
			int nEndPos = pageLogin.IndexOf( "&nbsp;keyword" );
			if( nEndPos < 0 )
				return;
			pageLogin = pageLogin.Substring( 0, nEndPos );

			// A failed parse is printed to the console and leaves the previous count in place.
			try
			{
				m_DigsRemaining = Int32.Parse( pageLogin );
			}
			catch( Exception e )
			{
				System.Console.WriteLine( e.ToString() );
			}
		}

		private ArrayList ParseDocument( string content )
		{
			int nCounter = 0;
			System.Collections.ArrayList arlParsedData = new System.Collections.ArrayList();

			// Each piece begins with the tag text that followed a '<', so the states test pieces
			// with StartsWith.
			string[] substrings = content.Split( '<' );

			State cState = State.NOTHING;

			Phrase cPhrase = null;

			foreach( string line in substrings )
			{
				switch( cState )
				{
					case State.NOTHING:
						if( line.StartsWith( "tr align='center'>" ) )
						{
							cPhrase = new Phrase();
							cState = State.IS_PHRASE;
						}

						break;

					case State.IS_PHRASE:
						if( line.StartsWith( "td align='left' width='230'>" ) )
							cState = State.PHRASE_INFO;

						break;

					case State.PHRASE_INFO:
						if( line.StartsWith( "a href=" ) )
						{
							// Splitting the link on '=' gives the name in piece 2, whose last 9
							// characters are cut and whose '+' signs become spaces. Piece 3, read
							// up to its first double quote, gives the count.
							string[] arrStr = line.Split( '=' );
							string strTemp = arrStr[2];
							strTemp = strTemp.Remove( strTemp.Length - 9, 9 );
							strTemp = strTemp.Replace( "+", " " );

							cPhrase.Name = strTemp;

							strTemp = arrStr[3];
							arrStr = strTemp.Split( '"' );
							strTemp = arrStr[0];
							try
							{
								cPhrase.Count = Int32.Parse( strTemp );
							}
							catch( Exception e )
							{
								System.Console.WriteLine( "Error parsing count: " + e.Message );
							}

							nCounter++;
						}
						else if( line.StartsWith( "td class='normal' bgcolor=" ) )
							cState = State.PHRASE_COUNT;

						break;

					case State.PHRASE_COUNT:
						if( line.StartsWith( "td class='normal' width=" ) )
							cState = State.PHRASE_PREDICT;

						break;

					case State.PHRASE_PREDICT:
						if( line.StartsWith( "td width='10'" ) )
							cState = State.PHRASE_DIG;

						break;

					case State.PHRASE_DIG:
						if( line.StartsWith( "a href=" ) )
						{
							// Drops the first 10 and the last 2 characters of the link piece and
							// keeps the rest as the dig URL.
							string strTemp = line.Remove( 0, 10 );
							strTemp = strTemp.Remove( strTemp.Length - 2, 2 );
							cPhrase.DigURL = strTemp;

							// A phrase is added to the results only here, and the state then goes
							// back to looking for the next row.
							arlParsedData.Add( cPhrase );
							cState = State.NOTHING;
						}

						break;
				}
			}
			return arlParsedData;
		}

		private string GetHtmlDocument( string phrase )
		{
			// The phrase is URL-encoded, spaces as '+'.
			string strURL = m_Url + HttpUtility.UrlEncode( phrase );
			return CWebDocument.CreateHtmlFromUrl( strURL, User, Password );
		}

		#region Properties

		public string URL
		{
			get
			{
				return m_Url;
			}
		}

		public string User
		{
			get
			{
				return m_UserName;
			}
			set
			{
				m_UserName = value;
			}
		}

		public string Password
		{
			get
			{
				return m_Password;
			}
			set
			{
				m_Password = value;
			}
		}

		public int DigsRemaining
		{
			get
			{
				return m_DigsRemaining;
			}
		}

		#endregion // Properties

		#region Data Members

		private string m_UserName	= string.Empty;
		private string m_Password	= string.Empty;
		/// <summary>
		/// -1 means SetDigsLeft has not yet read a count.
		/// </summary>
		private int m_DigsRemaining = -1;

		#endregion // Data Members
	}
}
