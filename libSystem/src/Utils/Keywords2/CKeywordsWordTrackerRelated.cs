/*
 * Fetches a related-keywords page for the root keyword and adds each keyword found in it to the
 * base class collection. iParse downloads the page with the stored credentials.
 * iParseKeywordsFromDocument then refreshes the remaining daily query count from a second page and
 * walks the HTML by plain string search. iParse returns -1 when the download gives null, and
 * otherwise the collection's Count after adding.
 */
using System;
using System.Web;

namespace libSystem.Utils.Keywords2
{
	internal class CKeywordsWordTrackerRelated : CKeywordsWithParser
	{
		
		#region private constants
		/// <summary>
		/// ~~KEYWORD~~ is a placeholder, replaced by the URL-encoded root keyword in
		/// sGetKeywordsHtmlDocument.
		/// </summary>
		private const string m_sUrl = "https://www.wordtracker.com/database/frames/lateralsearchframes.php?" +
									  "frames=on&" +
									  "lateralkeyword=" + "~~KEYWORD~~" + "&" +
									  "lateralcheckbox=on&thesauruscheckbox=on";
		private const string m_sLoginUrl = @"https://wordtracker.com/database/";
		#endregion
		#region private fields
		private string m_sUsername = string.Empty;
		private string m_sPassword = string.Empty;
		/// <summary>
		/// Stays -1 until ParseQueriesLeft reads a number, and keeps its old value whenever the
		/// page or the number cannot be read.
		/// </summary>
		private int m_iQueriesLeft = -1;
		#endregion
		        
		public CKeywordsWordTrackerRelated (string a_sRootKeyword) : 
			base(a_sRootKeyword)
		{
		}

		public override int iParse()
		{
			string sHtmlString = sGetKeywordsHtmlDocument();
			if (sHtmlString == null)
				return -1;

			return iParseKeywordsFromDocument(sHtmlString);
		}

		/// <summary>
		/// Each early return leaves iQueriesLeft unchanged. A non-integer between the '&gt;' and
		/// "&amp;nbsp;keyword" is printed to the console and also leaves it unchanged.
		/// </summary>
		public void ParseQueriesLeft ()
		{
			string sHtmlString = csHttp.GetDocumentFromUrl(m_sLoginUrl, sUsername, sPassword);
			if (sHtmlString == null)
				return;
			
			int iSpan =  sHtmlString.IndexOf("Daily allowance remaining:");
			if (iSpan < 0)
				return;

			// The number follows the first '>' after the label. "remaining:</b> 42&nbsp;keywords"
			// yields "42" once line breaks are removed and the ends are trimmed.
			iSpan = sHtmlString.IndexOf(">", iSpan);
			if (iSpan < 0)
				return;

			iSpan++;
			sHtmlString = sHtmlString.Substring(iSpan);
            sHtmlString = sHtmlString.Replace("\r", string.Empty);
            sHtmlString = sHtmlString.Replace("\n", string.Empty);
            sHtmlString = sHtmlString.Trim();

			int iSpanEnd = sHtmlString.IndexOf("&nbsp;keyword");
			if (iSpanEnd < 0)
				return;

			sHtmlString = sHtmlString.Substring(0, iSpanEnd);
            try
            {
                m_iQueriesLeft = Int32.Parse(sHtmlString);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
		}

		private int iParseKeywordsFromDocument (string a_sHtmlString)
		{
			// Fetches a second page before parsing, so every iParse makes two requests.
			ParseQueriesLeft();
			int biginx = 0;
			int endinx = 0;
			// Each pass finds the next marker cell and then the keyword's font tag, which must
			// come before that cell's "</a>". If the font tag is missing or lies past it, the
			// whole loop stops rather than moving on to the next cell.
			while (true)
			{
				biginx = a_sHtmlString.IndexOf("<td width=\'19\' class=\'normal\'", biginx);
				if (biginx < 0)
				{
					break;
				}

				endinx = a_sHtmlString.IndexOf("</a>", biginx);
				if (endinx < 0)
				{
					break;
				}

				string pattern = "<font face = \'Arial\' size = \'2\'>";
				biginx = a_sHtmlString.IndexOf(pattern, biginx);
				if (biginx < 0 || biginx > endinx)
				{
					break;
				}

				endinx = a_sHtmlString.IndexOf("</font", biginx);
				if (endinx < 0)
				{
					break;
				}

				// The substring starts at the font tag, so removing the tag leaves the text up to
				// "</font". For "<font face = 'Arial' size = '2'>blue shoes</font>" the keyword is
				// "blue shoes", and no trimming or decoding is done.
				string sKeyword = a_sHtmlString.Substring(biginx, endinx - biginx);
				sKeyword = sKeyword.Replace(pattern, string.Empty);
				CKeyword oKeyword = new CKeyword();
				oKeyword.sKeyword = sKeyword;

				Add(oKeyword);

                biginx = endinx;
			}

			return oKeywords.Count;
		}

		private string sGetKeywordsHtmlDocument()
		{
			string sKeyword = HttpUtility.UrlEncode(sRootKeyword);
			string sUrl = m_sUrl.Replace("~~KEYWORD~~", sKeyword);

            return csHttp.GetDocumentFromUrl(sUrl, sUsername, sPassword);
		}

		public string sURL
		{
			get
			{
				return m_sUrl;
			}
		}

		public string sUsername
		{
			get
			{
				return m_sUsername;
			}
			set
			{
				m_sUsername = value;
			}
		}

		public string sPassword
		{
			get
			{
				return m_sPassword;
			}

			set
			{
				m_sPassword = value;
			}
		}

		public int iQueriesLeft
		{
			get
			{
				return m_iQueriesLeft;
			}
		}

	}
}
