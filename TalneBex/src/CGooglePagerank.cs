/*
 * Looks up two ranks for a URL when Start runs: one for scheme, host and path, and one for scheme
 * and host alone. It then passes itself to the callback. Each lookup prefixes the URL with
 * "info:", hashes its character codes with checksum into a query URL, fetches that URL through
 * csHttp and reads the number in the third colon-separated part of the reply. GetPagerank yields
 * -1 when the fetch returns null or throws, and 0 when the reply does not split into three parts
 * or holds no number.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using PHP;
using libSystem;

namespace TalneBex
{
	/// <summary>
	/// Google Pagerank
	/// </summary>
	public class CGooglePagerank : CToolbarPlugin
	{
		#region private members

		private int m_iUrlPagerank = 0;
		private int m_iDomainPagerank = 0;

		private string m_sUrl = string.Empty;
		private callbackGooglePagerank m_fnCallback = null;

		#endregion

		#region constructors

		public CGooglePagerank( string a_sUrl, callbackGooglePagerank a_fnCallback )
		{
			m_sUrl = a_sUrl;
			m_fnCallback = a_fnCallback;
		}

		#endregion

		#region public properties

		public string sUrl { get { return m_sUrl; } }

		public callbackGooglePagerank fnCallback { get { return m_fnCallback; } }

		public int iUrlPagerank { get { return m_iUrlPagerank; } }
		
		public int iDomainPagerank { get { return m_iDomainPagerank; } }

		#endregion

		#region protected methods

		/// <summary>
		/// Start the thread
		/// </summary>
		protected override void Start()
		{
			try
			{
				// CUriFactory.Create can return null. Here that throws on the next line, the catch
				// routes the exception to CExceptionsDrain, and the callback is not sent.
				CUri oUri = CUriFactory.Create( m_sUrl );
				m_iUrlPagerank = GetPagerank( oUri.Scheme + "://" + oUri.Host + oUri.AbsolutePath );
				m_iDomainPagerank = GetPagerank( oUri.Scheme + "://" + oUri.Host );

				if( m_fnCallback != null )
					m_fnCallback( this );

			}
			catch( Exception oException )
			{
				CExceptionsDrain.OnException( oException );
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Gets the Google Page Rank by web page URL.
		/// </summary>
		/// <param name="a_sUrl">Url of web page.</param>
		/// <returns>Returns Page Rank from 0 to 10. Returns -1 in any case of error.</returns>
		int GetPagerank( string a_sUrl )
		{
			int nRank = -1;
			try
			{
				// Construct Google URL
				string sUrl = GetPagerankUrl( a_sUrl );

				// Submit request and get response
				string sResponse = csHttp.GetDocumentFromUrl( sUrl );

				// Handle response only if has any data
				if( sResponse != null )
					nRank = GetPagerankFromResponse( sResponse );
			}
			catch( Exception oException )
			{
				CExceptionsDrain.OnException( oException );
				nRank = -1;
			}
			return nRank;
		}

		/// <summary>
		/// Extracts digit from HTML stext.
		/// </summary>
		/// <param name="a_sString">Source html text.</param>
		/// <returns>Digit.</returns>
		string toInt( string a_sString )
		{
			Regex reg = new Regex( "#[^0-9]#si" );
			string s = reg.Replace( a_sString, "" );
			return s;
		}

		/// <summary>
		/// Builds the Google toolbar query url for the page.
		/// </summary>
		/// <param name="a_sUrl">URL of the site.</param>
		/// <returns>Returns the query url.</returns>
		string GetPagerankUrl( string a_sUrl )
		{
			//make sure the URL is a proper URL
			a_sUrl = "info:" + a_sUrl;

			// Passing 0 as length makes checksum use the whole code array.
			long checksum = this.checksum( strord( a_sUrl ), 0, 3.862272608E+009 );

			// The checksum's decimal text follows the literal 6 directly, so a negative checksum
			// puts its minus sign right after the 6.
			string www = "http://www.google.com/search?" +
				"client=navclient-auto" +
				"&ch=6" + checksum +
				"&features=Rank" +
				"&q=" + a_sUrl;

			return www;
		}

		/// <summary>
		/// Gets the Pagerank from response data.
		/// </summary>
		/// <param name="a_sText">Response data retrieved from HTTP request.</param>
		/// <returns>Returns Pagerank from 0 to 10. Returns 0 in case if no matches found.</returns>
		int GetPagerankFromResponse( string a_sText )
		{
			string[] s = a_sText.Split( ':' );

			// Anything other than exactly three colon-separated parts counts as no rank. For
			// example, a reply "a:b:7" splits into three parts, and the rank comes from the number
			// csText.sExtractNumber finds in "7".
			if( s.Length != 3 )
				return 0;

			string sRank = csText.sExtractNumber( s[2] );
			if( sRank.Length > 0 )
				return Convert.ToInt32( sRank );

			return 0;
		}

		void to_int_32( ref long x )
		{
			long _32 = Convert.ToInt32( 80000000.ToString(), 16 );

			long y = x;
			if( y == -_32 && x < -_32 )
			{
				y = -1 * x;
				y *= -1;
			}
			x = y;
		}

		long[] mix( long a, long b, long c )
		{
			// Each step truncates to int before the XOR, so the arithmetic is 32-bit. zero_fill
			// supplies an unsigned right shift. Because << binds tighter than ^, (int)b ^ (int)a
			// << 8 means b ^ (a << 8).
			a -= b; a -= c; this.to_int_32( ref a ); a = (int)a ^ zero_fill( (int)c, 13 );
			b -= c; b -= a; this.to_int_32( ref b ); b = (int)b ^ (int)a << 8;
			c -= a; c -= b; this.to_int_32( ref c ); c = (int)c ^ zero_fill( (int)b, 13 );

			a -= b; a -= c; this.to_int_32( ref a ); a = (int)a ^ zero_fill( (int)c, 12 );
			b -= c; b -= a; this.to_int_32( ref b ); b = (int)b ^ (int)a << 16;
			c -= a; c -= b; this.to_int_32( ref c ); c = (int)c ^ zero_fill( (int)b, 5 );

			a -= b; a -= c; this.to_int_32( ref a ); a = (int)a ^ zero_fill( (int)c, 3 );
			b -= c; b -= a; this.to_int_32( ref b ); b = (int)b ^ (int)a << 10;
			c -= a; c -= b; this.to_int_32( ref c ); c = (int)c ^ zero_fill( (int)b, 15 );

			long[] result = new long[3];
			result[0] = a;
			result[1] = b;
			result[2] = c;

			return result;
		}

		long checksum( long[] url, long length, double init )
		{
			if( length == 0 ) length = url.Length;
			// a and b start from the same constant and c from init. The sums are kept as doubles
			// between mix calls and cast to long on each call.
			double a = 0x9e3779b9, b = a;
			double c = init;
			long k = 0, len = length;

			// Each full block of 12 codes packs four codes into each of a, b and c, with the
			// lowest-index code in the lowest byte.
			while( len >= 12 )
			{
				a += TypeSupport.ToDouble( url[k + 0] ) + ( TypeSupport.ToInt32( url[k + 1] ) << 8 ) + ( TypeSupport.ToInt32( url[k + 2] ) << 16 ) + ( TypeSupport.ToInt32( url[k + 3] ) << 24 );
				b += TypeSupport.ToDouble( url[k + 4] ) + ( TypeSupport.ToInt32( url[k + 5] ) << 8 ) + ( TypeSupport.ToInt32( url[k + 6] ) << 16 ) + ( TypeSupport.ToInt32( url[k + 7] ) << 24 );
				c += TypeSupport.ToDouble( url[k + 8] ) + ( TypeSupport.ToInt32( url[k + 9] ) << 8 ) + ( TypeSupport.ToInt32( url[k + 10] ) << 16 ) + ( TypeSupport.ToInt32( url[k + 11] ) << 24 );

				long[] result = this.mix( (long)a, (long)b, (long)c );

				a = TypeSupport.ToDouble( result[0] );
				b = TypeSupport.ToDouble( result[1] );
				c = TypeSupport.ToDouble( result[2] );

				k += 12;
				len -= 12;
			}

			c += length;

			// The remaining 0 to 11 codes are added through goto fall-through, from the highest
			// index down. For example, a 17-code input leaves k at 12 and len at 5: case 5 adds
			// code 16 to b, and cases 4 to 1 add codes 15 to 12 to a. The codes for c start at
			// shift 8, next to the length added to c just above.
			switch( (int)len )
			{
				case 11:
					c += TypeSupport.ToInt32( url[k + 10] ) << 24;
					goto case 10;
				case 10:
					c += TypeSupport.ToInt32( url[k + 9] ) << 16;
					goto case 9;
				case 9:
					c += TypeSupport.ToInt32( url[k + 8] ) << 8;
					goto case 8;
				case 8:
					b += TypeSupport.ToInt32( url[k + 7] ) << 24;
					goto case 7;
				case 7:
					b += TypeSupport.ToInt32( url[k + 6] ) << 16;
					goto case 6;
				case 6:
					b += TypeSupport.ToInt32( url[k + 5] ) << 8;
					goto case 5;
				case 5:
					b += TypeSupport.ToDouble( url[k + 4] );
					goto case 4;
				case 4:
					a += TypeSupport.ToInt32( url[k + 3] ) << 24;
					goto case 3;
				case 3:
					a += TypeSupport.ToInt32( url[k + 2] ) << 16;
					goto case 2;
				case 2:
					a += TypeSupport.ToInt32( url[k + 1] ) << 8;
					goto case 1;
				case 1:
					a += TypeSupport.ToDouble( url[k] );
					break;
				default:
					break;
			}

			{
				long[] result = this.mix( (long)a, (long)b, (long)c );
				// Only c from the final mix becomes the checksum, as a 32-bit value.
				return TypeSupport.ToInt32( result[2] );
			}
		}

		int zero_fill( int a, int b )
		{
			int z = Convert.ToInt32( 80000000.ToString(), 16 );
			// When the sign bit is set, the code shifts one place, clears bit 31 and sets bit 30,
			// then shifts the remaining b - 1 places, so the shift fills with zeros. For example,
			// a = -8 (0xFFFFFFF8) and b = 4 give 0x0FFFFFFF rather than the arithmetic-shift
			// result -1.
			if( Convert.ToBoolean( z & a ) )
			{
				a >>= 1;
				a &= ~z;
				a |= 0x40000000;
				a >>= ( b - 1 );
			}
			else
			{
				a >>= b;
			}
			return a;
		}

		long[] strord( string a_sString )
		{
			long[] result = new long[a_sString.Length];
			for( int i = 0; i < a_sString.Length; i++ )
			{
				// Each element is the UTF-16 code unit of the character at that index.
				result[i] = (Int32)a_sString[i];
			}
			return result;
		}

		#endregion

	}
}
