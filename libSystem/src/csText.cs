/*
 * Static string helpers for character filtering, number formatting and parsing, host extraction
 * from URLs, HTML tag replacement and stripping, capitalisation, hex conversion and random codes.
 * Most methods work alone on their arguments; the chains are sHtmlToText to RemoveAllHtmlTags to
 * ReplaceAllHtmlTags, GetNumeric to IsNumeric, GetTopLevelDomain to GetDomainFromUrl, and Style
 * and sNumberFormat to their private helpers.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace libSystem
{
	public class csText
	{
		//------------------------------ base methods ------------------------------

		/// <summary>
		/// Removes non characters and non digits from a string.
		/// </summary>
		/// <param name="a_sString">The string in upon which to act.</param>
		public static string sRemoveNonCharsAndDigits(string a_sString)
		{
			StringBuilder l_oBuilder = new StringBuilder();
			for(int i=0; i<a_sString.Length; i++)
			{
				// Keeps only ASCII letters, digits and the plain space; accented letters,
				// punctuation and tabs are dropped.
				if(a_sString[i]>='a' && a_sString[i]<='z' ||
					a_sString[i]>='A' && a_sString[i]<='Z' ||
					a_sString[i]>='0' && a_sString[i]<='9' ||
					a_sString[i]==' ')
				{
					l_oBuilder.Append(a_sString[i]);
				}
			}
			return l_oBuilder.ToString();
		}

		/// <summary>
		/// Formats a number according to the format specified.
		/// </summary>
		/// <param name="a_iNumber">The number to be formatted.</param>
		/// <param name="a_sFormat">The format.</param>
		public static string sNumberFormat(int a_iNumber, string a_sFormat)
		{
			// Only the exact, case-sensitive "SHORT" is recognised; any other format gives the
			// plain number.
			switch(a_sFormat)
			{
				case "SHORT":
					return sNumberFormat_Short(a_iNumber);
			}
			return a_iNumber.ToString();
		}

		private static string sNumberFormat_Short(int a_iNumber)
		{
			// Integer division truncates, e.g. 1999 gives "1K" and 2500000 gives "2M"; negatives
			// and values under 1000 stay plain.
			if(a_iNumber>=1000 && a_iNumber<1000000)
				return (a_iNumber/1000).ToString()+"K";
			if(a_iNumber>=1000000)
				return (a_iNumber/1000000).ToString()+"M";
			return a_iNumber.ToString();
		}

		public static string sCommaInteger(int a_iNumber)
		{
			// "N" adds group separators and, under cultures such as en-US, two decimals, which the
			// last three characters remove: 1234567 gives "1,234,567.00", then "1,234,567".
			string l_sText = (a_iNumber).ToString("N");
			l_sText = l_sText.Remove(l_sText.Length-3);
			return l_sText;
		}

		public static int WordCount(string s)
		{
			// Collapsing repeated spaces keeps empty words out of the split, e.g. " a  b " gives
			// 2; tabs do not separate words.
			s = s.Trim();
			while(s.IndexOf("  ") >=0)
				s = s.Replace("  "," ");
			string [] wordsplit = s.Split(' ');
			return wordsplit.Length;
		}

		public static bool IsDigits(string s)
		{
			// Needs one or more ASCII digits and nothing else, so empty strings, signs and decimal
			// points fail.
			Regex rex = new Regex(@"^[0-9]+$");
			return rex.Match(s).Success;
		}

		public static bool IsNumeric(string s)
		{
			bool num = true;
			for(int i=0; i<s.Length;i++)
			{
				// A leading '-' is skipped only when more characters follow; after that, digits,
				// '.', ',' and '+' are accepted anywhere, and an empty string returns true.
				if(i == 0 && s.Length>1 && s[0]=='-')
					continue;
				if((s[i]<'0'||s[i]>'9') && s[i]!='.' && s[i]!=',' && s[i]!='+')
				{
					num = false;
					break;
				}
			}
			return num;
		}

		public static string sExtractNumber(string a_sString)
		{
			bool IsNumeric = false;
			StringBuilder sb = new StringBuilder();
			for(int i=0; i<a_sString.Length;i++)
			{
				// Collection starts at the first digit; after it '.' is kept, ',' skipped and any
				// other character ends the number, e.g. "Price: 1,234.50 USD" gives "1234.50".
				if(a_sString[i]>='0' && a_sString[i]<='9')
				{
					sb.Append(a_sString[i]);
					IsNumeric = true;
				}
				else if(IsNumeric)
				{
					if(a_sString[i]=='.')
						sb.Append(a_sString[i]);
					else if(a_sString[i]==',')
						continue;
					else
						break;
				}
			}
			return sb.ToString();
		}

		public static double GetNumeric(string s)
		{
			if(s==String.Empty || s==null)
				return 0;
			if (IsNumeric(s) == false)
				return 0;
			return Convert.ToDouble(s);
		}

        public static double GetNumeric(object a_oObject)
        {
            // null and DBNull both give 0, so database field values can be passed in directly.
            if(a_oObject==null || a_oObject==DBNull.Value)
                return 0;

            return GetNumeric(a_oObject.ToString());
        }


		public static string GetTopLevelDomain(string domain)
		{
			domain = GetDomainFromUrl(domain);
			string [] levels = domain.Split('.');
			if(levels.Length>=3)
				return levels[levels.Length-2]+'.'+levels[levels.Length-1];
			return domain;
		}

		public static string GetDomainFromUrl(string url)
		{
			url = url.ToLower();
			if(!url.StartsWith("http"))
				url = "http://"+url;
			string [] urlsplit = url.Split('/');
			if(urlsplit.Length>=3)
				return urlsplit[2];
			return String.Empty;
		}

		public static string FilterDigits(string s)
		{
			StringBuilder sb = new StringBuilder();
			char [] ch = s.ToCharArray();
			for (int i=0; i < s.Length; i++)
			{
				// Keeps digits, '-' and '.', e.g. "$-12.50 USD" gives "-12.50".
				if ((ch[i] >= '0' && ch[i] <= '9') || ch[i] == '-' || ch[i] == '.')
					sb.Append(ch[i]);
			}
			return sb.ToString();
		}

		public static string Style(STYLE style, string s)
		{
			switch(style)
			{
				case STYLE.FIRST_LETTER_CAPITAL:
					s = style_first_letter_capital(s);
					break;
				default:
					break;
			}
			return s;
		}

		public static string ReplaceHtmlTag(string html, string tag, string replacer)
		{
			int start = 0;
			int next = 0;
			int end = 0;
			int n = 0;
			bool inTag = false;
			StringBuilder sb = new StringBuilder();
			while(true)
			{
				if(!inTag)
				{
					// Takes whichever of the opening or closing form comes first; matching is a
					// case-sensitive prefix, so tag "b" also matches "<br>". E.g. "a<b>x</b>" with
					// "*" gives "a*x*".
					next = html.IndexOf("<"+tag, start);
					n = html.IndexOf("</"+tag, start);
					if(next == -1 && n >= 0)
						next = n;
					else if(next >= 0 && n == -1)
						next = next;
					else
						next = next < n ? next : n;

					if(next >= 0)
					{
						sb.Append(html.Substring(start, next-start));
						sb.Append(replacer);
						start = next;
						inTag = true;
					}
					else
					{
						sb.Append(html.Substring(start));
						break;
					}
				}
				else
				{
					// The whole tag up to '>' is skipped; if no '>' follows, the loop stops and
					// the rest of the input is dropped.
					end = html.IndexOf(">", start);
					if(end >= 0)
					{
						start = end+1;
						inTag = false;
					}
					else
						break;
				}
			}
			return sb.ToString();
		}

		public static string RemoveAllHtmlTags(string html)
		{
			return ReplaceAllHtmlTags(html, "");
		}

		public static string ReplaceAllHtmlTags(string html, string s)
		{
			StringBuilder sb = new StringBuilder();
			bool inBracket = false;
			
			// Each '<' emits the replacement and starts skipping; skipping ends after a '>', e.g.
			// "a<b>c" with "|" gives "a|c".
			for(int i=0; i < html.Length; i++)
			{
				if(i>0 && html[i-1] == '>')
					inBracket = false;
				if(html[i] == '<')
				{
					sb.Append(s);
					inBracket = true;
				}
				if(!inBracket)
					sb.Append(html[i]);
			}
			return sb.ToString();
		}

		public static string FixHtmlSpecialChars(string s)
		{
			// Only '&' is escaped, so running this twice turns "&amp;" into "&amp;amp;".
			return s.Replace("&", "&amp;");
		}

		// ------------------------- styles -------------------------

		private static string style_first_letter_capital(string s)
		{
			string sp = string.Empty;
			// Upper-cases the first character and any after a space, lower-cases the rest, e.g.
			// "hELLO wORLD" gives "Hello World".
			for(int i=0;i<s.Length;i++)
			{
				if(i==0)
					sp += s[i].ToString().ToUpper();
				else if(s[i-1]==' ')
					sp += s[i].ToString().ToUpper();
				else
					sp += s[i].ToString().ToLower();
			}
			return sp;
		}
		//------------------------------ styles ------------------------------
		public enum STYLE
		{
			FIRST_LETTER_CAPITAL,
		}

 
		
		
		/// <summary>
		/// Truncates the string to the specified length (if larger)
		/// </summary>
		/// <param name="s">The string to truncate</param>
		/// <param name="length">The maximum length. The string can not be longer.</param>
		public static string SafeSubstring(string s, int length)
		{
			if (s.Length > length)
				return s.Substring(0, length);
			return s;
		}

		/// <summary>
		/// finds out how many digits (0 to 9) there is in give string
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static int GetDigitsCount(string text)
		{
			int l_nDigitsCount=0;
			for(int i=0; i<text.Length; i++)
			{
				if(text[i]>='0' && text[i]<='9')
				{
					l_nDigitsCount++;
				}
			}
			return l_nDigitsCount;
		}
		
		public static string RemoveWhitespace(string s)
		{
			// Tabs and line breaks become spaces, then any run of two or more whitespace
			// characters collapses to one space; single leading or trailing spaces remain.
			s = s.Replace("\t"," ");
			s = s.Replace("\n"," ");
			s = s.Replace("\r"," ");
			s = Regex.Replace(s, @"\s+\s+", " ", RegexOptions.Compiled);
			return s;
		}

		public static string FirstLetterCapital(string s)
		{
			// Unlike style_first_letter_capital, other letters keep their case: "hELLO wORLD"
			// gives "HELLO WORLD".
			if(s.Length == 0)
				return string.Empty;

			StringBuilder sb = new StringBuilder();
			sb.Append(s[0].ToString().ToUpper());
			for(int i=1; i<s.Length; i++)
			{
				if(s[i-1] == ' ')
					sb.Append(s[i].ToString().ToUpper());
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Converts a string of hexadecimal character codes (two digits per character)
		/// back to the text.
		/// </summary>
		/// <param name="a_sHexString"></param>
		/// <returns></returns>
		public static string sHexToString(string a_sHexString)
		{
			StringBuilder oStringBuilder = new StringBuilder();
			for(int iChar=0; iChar<a_sHexString.Length; iChar+=2)
			{
				// Reads each pair as high then low hex digit, e.g. "41" is 4*16+1 = 65, 'A'; input
				// length is expected to be even.
				oStringBuilder.Append(Convert.ToChar(Uri.FromHex(a_sHexString[iChar])*16+Uri.FromHex(a_sHexString[iChar+1])));
			}
			return oStringBuilder.ToString();
		}

		/// <summary>
		/// Converts a text to a string of hexadecimal character codes.
		/// </summary>
		/// <param name="a_sString"></param>
		/// <returns></returns>
		public static string sStringToHex(string a_sString)
		{
			StringBuilder oStringBuilder = new StringBuilder();
			for(int iChar=0; iChar<a_sString.Length; iChar++)
			{
				// Each character becomes two lowercase hex digits; characters above 255 make
				// Convert.ToByte throw.
				oStringBuilder.Append(Convert.ToByte(a_sString[iChar]).ToString("x2"));
			}
			return oStringBuilder.ToString();
		}

        /// <summary>
        /// function generates a random hexadecimal code with given length, e.g. 47e3
        /// </summary>
        public static string sGenerateRandomCode(int a_iCodeLength)
        {
            Random random = new Random(System.Environment.TickCount);
            string l_sCode = Guid.NewGuid().ToString().Replace("-", string.Empty);
            // A GUID without hyphens gives 32 hex characters and a random window of the requested
            // length is cut from it; lengths over 32 make Random.Next throw.
            int l_iStart = random.Next(0, l_sCode.Length-a_iCodeLength);
            l_sCode = l_sCode.Substring(l_iStart, a_iCodeLength);
            return l_sCode;
        }

		/// <summary>
		/// Turns paragraphs and line breaks into new lines
		/// and strips off all other HTML tags.
		/// </summary>
		public static string sHtmlToText(string a_sHtml)
		{
			StringBuilder oBuilder = new StringBuilder();
			oBuilder.Append(a_sHtml);
			// Only exact lowercase "<p>" and "<br>" become newlines, and this must run before tags
			// are stripped; other forms such as "<br/>" are simply removed.
			oBuilder = oBuilder.Replace("<p>", "\n\n");
			oBuilder = oBuilder.Replace("<br>", "\n");
			string l_sString = RemoveAllHtmlTags(oBuilder.ToString());
			return l_sString;
		}

		/// <summary>
		/// Turns new lines into line break tags.
		/// </summary>
		public static string sTextToHtml(string a_sText)
		{
			StringBuilder oBuilder = new StringBuilder();
			oBuilder.Append(a_sText);
			// Only "\n" is replaced, so text with "\r\n" keeps a "\r" before each "<br>".
			oBuilder = oBuilder.Replace("\n", "<br>");
			return oBuilder.ToString();
		}
	} //class csText
} //namespace
