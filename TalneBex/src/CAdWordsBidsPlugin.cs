using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using libSystem;
using libSystem.Utils.Keywords2;

namespace TalneBex
{
	/// <summary>
	/// AdWords bids: asks the AdWords traffic estimator for the keywords, fills each keyword's
	/// cost-per-click, ad position, clicks and cost per day, sums them up, then passes itself to
	/// the callback.
	/// </summary>
	public class CAdWordsBidsPlugin : CToolbarPlugin
	{
		#region private members

		private CAdWordsKeywordList m_oKeywords = null;
		private double m_fAverageCPC = 0;
		private int m_iMinClicksPerDay = 0;
		private int m_iMaxClicksPerDay = 0;
		private callbackAdWordsBidsPlugin m_fnCallback = null;

		#endregion

		#region constructors

		public CAdWordsBidsPlugin( string a_sKeyword, callbackAdWordsBidsPlugin a_fnCallback )
		{
			m_oKeywords = new CAdWordsKeywordList();
			m_oKeywords.Add( new CAdWordsKeyword( new CKeyword( a_sKeyword ) ) );
			m_fnCallback = a_fnCallback;
		}

		public CAdWordsBidsPlugin( CAdWordsKeywordList a_oKeywords, callbackAdWordsBidsPlugin a_fnCallback )
		{
			m_oKeywords = a_oKeywords;
			m_fnCallback = a_fnCallback;
		}

		#endregion

		#region public properties

		public CAdWordsKeywordList oKeywords { get { return m_oKeywords; } }

		/// <summary>
		/// The mean of the middle of each estimated cost-per-click range; keywords without an
		/// estimate do not count.
		/// </summary>
		public double fAverageCPC { get { return m_fAverageCPC; } }

		/// <summary>
		/// Daily clicks summed over all the keywords.
		/// </summary>
		public int iMinClicksPerDay { get { return m_iMinClicksPerDay; } }

		public int iMaxClicksPerDay { get { return m_iMaxClicksPerDay; } }

		#endregion

		#region protected methods

		/// <summary>
		/// Any failure goes to CExceptionsDrain; the callback is sent all the same, with whatever
		/// was filled.
		/// </summary>
		protected override void Start()
		{
			try
			{
				if( m_oKeywords.Count > 0 )
				{
					//
					// one keyword a line, as the estimator's keyword box takes them
					//
					StringBuilder oKeywordLines = new StringBuilder();
					for( int i = 0; i < m_oKeywords.Count; i++ )
						oKeywordLines.Append( m_oKeywords[i].oKeyword.sKeyword + "\n" );

					string sResponse = csHttp.HttpPostRequest(
						"http://adwords.google.com/select/TrafficEstimatorSandbox",
						"currency=USD&language=en&keywords=" + HttpUtility.UrlEncode( oKeywordLines.ToString() ) );

					if( !string.IsNullOrEmpty( sResponse ) )
						ParseTrafficEstimatorResponse( sResponse );

					CalculateTotals();
				}
			}
			catch( Exception oException )
			{
				CExceptionsDrain.OnException( oException );
			}

			if( m_fnCallback != null )
				m_fnCallback( this );
		}

		#endregion

		#region private methods

		/// <summary>
		/// The estimates come as an HTML table, one row a keyword: the keyword, then the ranges
		/// "$min - $max" of cost-per-click, "min - max" of ad position, of clicks per day, and
		/// "$min - $max" of cost per day. Rows of other keywords, and cells without a figure, are
		/// skipped.
		/// </summary>
		private void ParseTrafficEstimatorResponse( string a_sResponse )
		{
			MatchCollection oRows = Regex.Matches( a_sResponse, @"<tr[^>]*>(.*?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline );

			foreach( Match oRow in oRows )
			{
				MatchCollection oCells = Regex.Matches( oRow.Groups[1].Value, @"<td[^>]*>(.*?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline );
				if( oCells.Count < 5 )
					continue;

				CAdWordsKeyword oKeyword = m_oKeywords[ sCellText( oCells[0] ) ];
				if( oKeyword == null )
					continue;

				double fMin, fMax;
				if( bParseRange( sCellText( oCells[1] ), out fMin, out fMax ) )
				{
					oKeyword.fMinCPC = fMin;
					oKeyword.fMaxCPC = fMax;
				}
				if( bParseRange( sCellText( oCells[2] ), out fMin, out fMax ) )
				{
					oKeyword.iMinAdPosition = (int)fMin;
					oKeyword.iMaxAdPosition = (int)fMax;
				}
				if( bParseRange( sCellText( oCells[3] ), out fMin, out fMax ) )
				{
					oKeyword.iMinClicksPerDay = (int)fMin;
					oKeyword.iMaxClicksPerDay = (int)fMax;
				}
				if( bParseRange( sCellText( oCells[4] ), out fMin, out fMax ) )
				{
					oKeyword.fMinCostPerDay = fMin;
					oKeyword.fMaxCostPerDay = fMax;
				}
			}
		}

		private void CalculateTotals()
		{
			double fCPCSum = 0;
			int iCPCCount = 0;

			for( int i = 0; i < m_oKeywords.Count; i++ )
			{
				CAdWordsKeyword oKeyword = m_oKeywords[i];
				if( oKeyword.fMinCPC > 0 )
				{
					fCPCSum += ( oKeyword.fMinCPC + oKeyword.fMaxCPC ) / 2;
					iCPCCount++;
				}
				m_iMinClicksPerDay += oKeyword.iMinClicksPerDay;
				m_iMaxClicksPerDay += oKeyword.iMaxClicksPerDay;
			}

			if( iCPCCount > 0 )
				m_fAverageCPC = fCPCSum / iCPCCount;
		}

		private static string sCellText( Match a_oCell )
		{
			string sText = Regex.Replace( a_oCell.Groups[1].Value, "<[^>]*>", "" );
			return HttpUtility.HtmlDecode( sText ).Trim();
		}

		/// <summary>
		/// "$0.05 - $1.20" gives 0.05 and 1.2; a single figure gives it as both ends.
		/// </summary>
		private static bool bParseRange( string a_sText, out double a_fMin, out double a_fMax )
		{
			a_fMin = a_fMax = 0;
			string[] saEnds = a_sText.Replace( "$", "" ).Replace( ",", "" ).Split( '-' );

			if( !double.TryParse( saEnds[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out a_fMin ) )
				return false;
			if( saEnds.Length < 2 )
			{
				a_fMax = a_fMin;
				return true;
			}
			return double.TryParse( saEnds[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out a_fMax );
		}

		#endregion
	}
}
