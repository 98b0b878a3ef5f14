using System;
using System.IO;
using System.Text;
using System.Data;

namespace libSystem
{
  public class csConvert
  {
    #region Constructors
    public csConvert()
    {
    }
    #endregion

    #region Methods
    public static bool ToBoolean(string s)
    {
      // Text other than true or false in any casing makes Convert throw, and a null string throws
      // at ToLower.
      s = s.ToLower();

      return Convert.ToBoolean(s);
    }

    public static string StringToDatabase(string s)
    {
      if(s == null) return String.Empty;
      // Quotes become %22 and %27. DatabaseToString reverses exactly these two, so other '%'
      // sequences pass through both methods unchanged.
      s = s.Replace("\"","%22");
      s = s.Replace("'","%27");

      return s;
    }

    public static string DatabaseToString(object s)
    {
      string s2 = s.ToString();
      s2 = s2.Replace("%22","\"");
      s2 = s2.Replace("%27","'");

      return s2;
    }

    public static int BoolToBit(object b)
    {
      // Only a boxed bool true gives 1; any other type, including an int 1, gives 0.
      if(b.GetType() != typeof( bool )) return 0;
      if((bool)b == true) return 1;
      return 0;
    }

    public static bool BitToBool(object b)
    {
      // Accepts a bool or an int, with any nonzero int meaning true; every other type gives false.
      if(b.GetType() == typeof( bool )) return (bool)b;
      if(b.GetType() != typeof( int )) return false;
      if((int)b == 0) return false;
      return true;
    }
    
    public static byte[] StreamToByteArray(Stream stream)
    {
      byte[] baContent = new byte[stream.Length];
      // Reads once from the current position into an array sized to the whole Length, so the
      // stream should be at its start.
      stream.Read(baContent,0,(int)stream.Length);

      return baContent;
    }

    public static Stream oTextToStream(string a_sText)
    {
      // Encoding.Default gives bytes in the platform's default encoding, which can differ between
      // machines.
      Stream oContentStream = new MemoryStream(Encoding.Default.GetBytes(a_sText));

      return oContentStream;
    }

    public static byte[] iaTextToByteArray(string a_sText)
    {
      Stream oContentStream = oTextToStream(a_sText);
      byte[] baContent = StreamToByteArray(oContentStream);

      return baContent;
    }

    public static string DateTimeToString(DateTime dt)
    {
      // The "u" pattern is yyyy-MM-dd HH:mm:ss followed by 'Z', so dropping the last character
      // removes the Z.
      string s = dt.ToString("u");
      s = s.Substring(0,s.Length - 1);
      
      return s;
    }
    
    public static string DateTimeToMMDDYYYY(DateTime dt)
    {
      // No zero padding is added: month 3 and day 7 give "3/7/" followed by the year.
      return dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString();
    }
    
    public static bool bIsDate(string a_sDate)
    {
      try
      {
        // Only the parse outcome matters; a failure is reported to CExceptionsDrain before
        // returning false.
        DateTime dt = Convert.ToDateTime(a_sDate);
      }
      catch(Exception e)
      {
        CExceptionsDrain.OnException(e);
        return false;
      }

      return true;
    }

    public static int ToInt32(object o)
    {
      try 
      {
        if(o == null) {
            return 0;
        }

        // DBNull and the empty string both read as 0.
        if (System.Type.GetTypeCode(o.GetType()) == TypeCode.DBNull) return 0;
        if (System.Type.GetTypeCode(o.GetType()) == TypeCode.String)
        {
          string s = o.ToString();
          if(s == string.Empty) {
              return 0;
          }

          // Text is reduced to its digits by csText.FilterDigits before conversion, and text that
          // csText.IsNumeric rejects gives 0.
          if(csText.IsNumeric(s)) {
            string sS = csText.FilterDigits(s);
            if(sS.Length > 0) return Convert.ToInt32(sS);
          }

          return 0;
        }


        // Other types go to Convert.ToInt32, and any exception in the method, including overflow,
        // becomes 0.
        return Convert.ToInt32(o);
      }
      catch 
      {
        return 0;
      }
    }

    public static double ToDouble(object a_oObject)
    {
      if(a_oObject == null) return 0;
      if(System.Type.GetTypeCode(a_oObject.GetType()) == TypeCode.DBNull) return 0;
      // String input is reduced with csText.FilterDigits and parsed. Empty text gives 0, but
      // unlike ToInt32 there is no catch, so a failed parse throws.
      if(System.Type.GetTypeCode(a_oObject.GetType()) == TypeCode.String)
      {
        string s = a_oObject.ToString();
        if(s == string.Empty) return 0;
        else return Convert.ToDouble(csText.FilterDigits(s));
      }
      return Convert.ToDouble(a_oObject);
    }
    
    public static int iIntFromHex(String a_sHexNumber)
    {
		  String  sString = a_sHexNumber.ToLower();
		  int 	iSum    = 0;
		  int 	iPower  = 1;

		  // Walks from the last digit and multiplies the place value by 16 at each step. Example:
		  // "1f" gives 15*1 + 1*16 = 31.
		  for( int iDigit = sString.Length - 1; iDigit >= 0; iDigit-- )
		  {
		    char cDigit = sString.ToCharArray()[iDigit];
		    if( ( cDigit >= '0' && cDigit <= '9' ) || ( cDigit >= 'a' && cDigit <= 'f' ) )
		    {
		      int iDigOrd = 0;
		      if( cDigit >= '0' && cDigit <= '9' )
		      {
		        iDigOrd = cDigit - '0';
		      }
		      else
		      {
		        iDigOrd = cDigit - 'a' + 10;
		      }
		      iSum    += iDigOrd * iPower;
		      iPower  *= 16;
		    }
		    else
		    {
		      // After lowercasing, any character outside 0-9 and a-f throws, including spaces and
		      // signs.
		      throw new Exception( "Invalid digit '" + cDigit + "'" );
		    }
		  }
		  return( iSum );
    }
    
    
    public static string sFromURLString( string a_sURLString )
    {
      String sResult = "";
      
      // '+' is turned into a space before the escapes are decoded, so an escaped %2B stays a plus.
      sResult = a_sURLString.Replace( '+', ' ' );
      
      Char [] cCharacters = new Char[1] { '%' };
      
      String [] sFragments;
      
      sFragments  = sResult.Split( cCharacters );
      
      StringBuilder sb = new StringBuilder();
      sb.Append( sFragments[ 0 ] );
      
      for( int i = 1 ; i < sFragments.Length ; i++ )
      {
        // Each fragment after a '%' starts with two hex digits that give one character, and the
        // rest of the fragment is copied. Example: "a%20b" splits into "a" and "20b", giving "a
        // b". A fragment shorter than two characters throws.
        char cCharacter = (char)iIntFromHex( sFragments[ i ].Substring( 0, 2 ) );
        sb.Append( cCharacter );
        sb.Append( sFragments[ i ].Substring( 2 ) );
      }
    
      return sb.ToString();
    }
    
    public static string sValidURLParam( string a_sParam )
    {      
      return a_sParam.Trim().Replace(' ','+');
    }
    
    public static string sMoneyOrBlank( double a_fAmount )
    {
      // Zero is shown as empty text here, while sMoneyFormat itself writes "$0".
      if ( a_fAmount == 0 ) return String.Empty;
      
      return sMoneyFormat( a_fAmount );
    }
    
    public static string sMoneyFormat( double a_fValue )
    {
      return sMoneyFormat( a_fValue, 2 );
    }
    
    public static string sMoneyFormat( double a_fValue, int a_iPrecision )
    {
      if ( a_iPrecision < 0 ) throw new Exception( "Precision should be 0 and greater" );
      
      if ( a_fValue == 0 )
      {
        return "$0";
      }
      
      double fValue = a_fValue;
      
      int iDivider = 1;
      // iDivider is 10 to the power of the precision, e.g. 100 for 2.
      for ( int i = 1 ; i <= a_iPrecision ; i ++ )
      {
        iDivider *= 10;
      }
      
      double fAbsValue    = fValue >= 0 ? fValue : -fValue;
      int    iIntegerPart = (int)fAbsValue;
      string strPrecision = string.Empty;
      for ( int j = 0 ; j < a_iPrecision ; j ++ ) strPrecision += "0";
      // Rounds the fraction half up to whole units of the last place, and the next step handles a
      // carry. Example at precision 2: 1.996 gives 99.6 + 0.5, truncated to 100, so it becomes 0
      // and the integer part becomes 2.
      int    iDecimalPart = (int)((fAbsValue - iIntegerPart) * iDivider + 0.5);
      if (iDecimalPart >= iDivider) {
        iDecimalPart -= iDivider;
        iIntegerPart++;
      }
      // The all-zero format pads the fraction to the precision, e.g. 5 at precision 2 gives "05".
      string strDecimalPart  = iDecimalPart.ToString(strPrecision);
      bool   bDot = true;
      // Builds the integer part from the right in groups of three. The first separator placed is
      // '.', before the fraction, and all later ones are ','. Example: 1234567.5 at precision 2
      // gives "1,234,567.50".
      while (iIntegerPart > 0)  {
        int i = iIntegerPart - iIntegerPart / 1000 * 1000;
        iIntegerPart /= 1000;
        if (iIntegerPart > 0) {
          strDecimalPart = i.ToString("000") + (bDot ? "." : ",") + strDecimalPart;
        } else {
          strDecimalPart = i.ToString()  + (bDot ? "." : ",") + strDecimalPart;
        }
        bDot = false;
      }     
      // bDot still being true means the integer part was 0, so "0." is put in front.
      if (bDot) {
        strDecimalPart = "0." + strDecimalPart;
      }
      // With precision 0 the text ends in ".0", which is not part of a whole amount.
      if (a_iPrecision == 0) strDecimalPart = strDecimalPart.Substring(0, strDecimalPart.Length - 2);
      // The sign is added after the digits are built from the absolute value, giving e.g.
      // "$-1.50".
      if (fValue < 0) {
        strDecimalPart = "-" + strDecimalPart;
      }
      
      return "$" + strDecimalPart;
    }

    public static string sCommaNumber(int a_iNumber)
    {
      // Uses the same grouping as sMoneyFormat but without a fraction. Example: -1234567 gives
      // "-1,234,567", and 0 gives an empty string.
      int iIntegerPart = a_iNumber >= 0 ? a_iNumber : -a_iNumber;
      string strDecimalPart = string.Empty;
      bool bDot = true;
      while (iIntegerPart > 0)
      {
        int i = iIntegerPart - iIntegerPart / 1000 * 1000;
        iIntegerPart /= 1000;
        if (iIntegerPart > 0)
        {
          strDecimalPart = i.ToString("000") + (bDot ? "" : ",") + strDecimalPart;
        }
        else
        {
          strDecimalPart = i.ToString() + (bDot ? "" : ",") + strDecimalPart;
        }
        bDot = false;
      }     
      if (a_iNumber < 0)
      {
        strDecimalPart = "-" + strDecimalPart;
      }

      return strDecimalPart;
    }
    
    public static string sValidString(string a_sValue)
    {
      if(a_sValue == null) return string.Empty;
      return a_sValue;
    }
    
    public static string sValidHtmlString( string a_sString )
    {
      if ( a_sString == null ) return string.Empty;
      
      string sResult = a_sString;
      // '&' is replaced first so that the '&' in later entities is not escaped again.
      string[] osFrom = new String[] { "&", "'", "\"", "<", ">", " ", "\n" };
      string[] osTo   = new String[] { "&amp;", "&#39;", "&quot;", "&lt;", "&gt;", "&#160;", "<br/>" };
      
      for ( int i = 0 ; i < osFrom.Length ; i++ )
      {
        sResult = sResult.Replace( osFrom[i], osTo[i] );
      }
      
      return sResult;
    }
    
    public static string sHtmlToString( string a_sString )
    {
      if ( a_sString == null ) return string.Empty;
      
      string sResult = a_sString;
      // This is not an exact inverse of sValidHtmlString. "&amp;", "&#160;" and "<br/>" are left
      // as they are.
      string[] osFrom = new String[] { "&#39;", "&quot;", "&lt;", "&gt;", "&nbsp;" };
      string[] osTo   = new String[] { "'", "\"", "<", ">", " " };
      
      for ( int i = 0 ; i < osFrom.Length ; i++ )
      {
        sResult = sResult.Replace( osFrom[i], osTo[i] );
      }
      
      return sResult;
    }
    
    public static string sStringToHtml( string a_sString )
    {
      string sResult = a_sString;
      
      sResult = sResult.Replace("'", "&#39;" );
      // Double quotes become the numeric entity &#34; here, not &quot; as in sValidHtmlString.
      sResult = sResult.Replace("\"", "&#34;" );
      
      return sResult;
    }
    
    public static String sStringToUrl( String a_sString )
    {
      string sResult = a_sString;
      
      // '%' is encoded first so that the '%' added by later escapes is not encoded again.
      sResult = sResult.Replace( "%", "%25" );
      sResult = sResult.Replace( " ", "%20" );
      sResult = sResult.Replace( "!", "%21" );
      sResult = sResult.Replace( "\"", "%22" );
      sResult = sResult.Replace( "#", "%23" );
      sResult = sResult.Replace( "$", "%24" );
      sResult = sResult.Replace( "&", "%26" );
      sResult = sResult.Replace( "'", "%27" );
      sResult = sResult.Replace( "(", "%28" );
      sResult = sResult.Replace( ")", "%29" );
      sResult = sResult.Replace( "*", "%2A" );
      sResult = sResult.Replace( "+", "%2B" );
      sResult = sResult.Replace( ",", "%2C" );
      sResult = sResult.Replace( "-", "%2D" );
      sResult = sResult.Replace( ".", "%2E" );
      sResult = sResult.Replace( "/", "%2F" );
      sResult = sResult.Replace( ":", "%3A" );
      sResult = sResult.Replace( "=", "%3D" );
      sResult = sResult.Replace( "?", "%3F" );
      
      return sResult;
    }
    
    public static String sUrlToString( string a_sUrl )
    {
      string sResult = a_sUrl;
      
      sResult = sResult.Replace( "%20", " " );
      sResult = sResult.Replace( "%21", "!" );
      sResult = sResult.Replace( "%22", "\"" );
      sResult = sResult.Replace( "%23", "#" );
      sResult = sResult.Replace( "%24", "$" );
      sResult = sResult.Replace( "%26", "&" );
      sResult = sResult.Replace( "%27", "'" );
      sResult = sResult.Replace( "%28", "(" );
      sResult = sResult.Replace( "%29", ")" );
      sResult = sResult.Replace( "%2A", "*" );
      sResult = sResult.Replace( "%2a", "*" );
      sResult = sResult.Replace( "%2B", "+" );
      sResult = sResult.Replace( "%2b", "+" );
      sResult = sResult.Replace( "%2C", "," );
      sResult = sResult.Replace( "%2c", "," );
      sResult = sResult.Replace( "%2D", "-" );
      sResult = sResult.Replace( "%2d", "-" );
      sResult = sResult.Replace( "%2E", "." );
      sResult = sResult.Replace( "%2e", "." );
      sResult = sResult.Replace( "%2F", "/" );
      sResult = sResult.Replace( "%2f", "/" );
      sResult = sResult.Replace( "%3A", ":" );
      sResult = sResult.Replace( "%3a", ":" );
      sResult = sResult.Replace( "%3B", ";" );
      sResult = sResult.Replace( "%3b", ";" );
      sResult = sResult.Replace( "%3D", "=" );
      sResult = sResult.Replace( "%3d", "=" );
      sResult = sResult.Replace( "%3F", "?" );
      sResult = sResult.Replace( "%3f", "?" );
      sResult = sResult.Replace( "%40", "@" );
      sResult = sResult.Replace( "%7C", "|" );
      sResult = sResult.Replace( "%7c", "|" );
      sResult = sResult.Replace( "%5B", "[" );
      sResult = sResult.Replace( "%5b", "[" );
      sResult = sResult.Replace( "%5D", "]" );
      sResult = sResult.Replace( "%5d", "]" );
      // "%" is decoded last, so an escaped "%" is not decoded a second time.
      sResult = sResult.Replace( "%25", "%" );
      
      return sResult;
    }
    
    public static string sCSVField( string a_sRawField )
    {
      // Wraps the field in double quotes and doubles any inner quotes, e.g. a"b becomes "a""b".
      string sCSV = "\"" + a_sRawField.Replace("\"", "\"\"") + "\"";

      return sCSV;
    }
    
    public static string sCSVLine( params string[] a_saFields )
    {
      StringBuilder oBuilder = new StringBuilder();
      for ( int i = 0 ; i < a_saFields.Length; i ++ )
      {
        if ( i > 0 )
        {
          oBuilder.Append( ',' );
        }
        
        oBuilder.Append( sCSVField( a_saFields[ i ] ) );
      }
      
      return oBuilder.ToString();
    }

    public static int[] iaCsvStringToIntArray(string a_sCsvItems)
    {
      return iaCsvStringToIntArray(a_sCsvItems, ',');
    }

    public static int[] iaCsvStringToIntArray(string a_sCsvItems, char a_cSeparator)
    {
      string[] sa = a_sCsvItems.Split(a_cSeparator);
      return iaStringArrayToIntArray(sa);
    } 

    public static string sIntArrayToCsvString(int[] a_iaIntArray)
    {
      return sIntArrayToCsvString(a_iaIntArray, ',');
    }
    
    public static string sIntArrayToCsvString(int[] a_iaIntArray, char a_cSeparator)
    {
      // An empty array gives an empty string; otherwise the items are joined with the separator,
      // with no trailing separator.
      if(a_iaIntArray.Length == 0) return string.Empty;
      StringBuilder oBuilder = new StringBuilder();
      oBuilder.Append(a_iaIntArray[0].ToString());
      for ( int i = 1 ; i < a_iaIntArray.Length; i ++ )
        oBuilder.Append(a_cSeparator.ToString() + a_iaIntArray[i].ToString());
      return oBuilder.ToString();
    } 

    public static int[] iaStringArrayToIntArray( string[] a_saStringArray )
    {
      System.Collections.Generic.List<int> int_list = new System.Collections.Generic.List<int>();
      foreach(string value in a_saStringArray)
      {
        int i = ToInt32(value); 
        // Only values above 0 are kept, so "3,,0,5" gives {3, 5}.
        if(i > 0) int_list.Add(i); 
      }

      int[] list = new int[int_list.Count];
      for(int j=0;j<int_list.Count;j++) list[j]=int_list[j];
      return list;
    } 
    #endregion
  }
}
