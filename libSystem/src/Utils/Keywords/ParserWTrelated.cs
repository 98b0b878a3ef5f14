/*
 * Fetches a related-keyword web page for a phrase and scrapes its keyword entries into Phrase
 * objects. GetResults builds the request URL and downloads the page through CWebDocument with the
 * stored user and password; ParseDocument then walks the markup with plain string searches.
 * SetDigsLeft separately downloads the login page and extracts the remaining daily allowance into
 * DigsRemaining. CWebDocument does the HTTP GET with fixed browser-like headers and a 35-second
 * timeout, and returns null on failure.
 */
using System;
using System.Web;
using System.Net;
using System.IO;
using System.Collections;

namespace libSystem.Utils.Keywords
{
	/// <summary>
	/// Summary description for ParserWTrelated.
	/// </summary>
	class ParserWTrelated : IKeywordsParser
	{
		/// <summary>
		/// The phrase goes between the two URL parts, URL-encoded (spaces as plus signs) in
		/// GetHtmlDocument.
		/// </summary>
		private const string m_Url1		= @"https://www.wordtracker.com/database/frames/lateralsearchframes.php?frames=on&lateralkeyword=";
		private const string m_Url2		= @"&lateralcheckbox=on&thesauruscheckbox=on";
		private const string m_LoginUrl = @"https://wordtracker.com/database/";

		private string	m_UserName		= string.Empty;
		private string	m_Password		= string.Empty;

		/// <summary>
		/// Stays -1 until SetDigsLeft parses a number; if any step of that method fails, the
		/// previous value is kept.
		/// </summary>
		private int		m_DigsRemaining = -1;

		public ParserWTrelated()
		{
		}
		
		/// <summary>
		/// Returns null when the download fails; otherwise it returns a list, which is empty when
		/// no entries are found.
		/// </summary>
		public ArrayList GetResults(string phrase)
		{
			// get document first
			string markup = GetHtmlDocument(phrase);
			if(markup==null)
				return null;

			// then parse it
			ArrayList keywords  = ParseDocument(markup);

			return keywords;
		}

		/// <summary>
		/// Finds the allowance label, skips to the end of the next tag, and takes the text up to
		/// "&amp;nbsp;keyword" as the number. If any marker is missing, it returns quietly.
		/// </summary>
		public void SetDigsLeft()
		{
			string markup = CWebDocument.CreateHtmlFromUrl(m_LoginUrl, User, Password);

			if(markup==null)
				return;

			int index = markup.IndexOf(@"Daily allowance remaining:");
			if(index<0)
				return;

			// skip cell
			index = markup.IndexOf(@">", index);			
			if(index<0)
				return;
			index++;
			
			markup=markup.Substring(index);
			// Line breaks are removed so the number sits next to its suffix. For example, "\r\n
			// 250&nbsp;keywords" becomes "250".
			markup = markup.Replace("\r", string.Empty);
			markup = markup.Replace("\n", string.Empty);
			markup=markup.Trim();

			int end = markup.IndexOf(@"&nbsp;keyword");
			if(end<0)
				return;

			markup = markup.Substring(0,end);

			// Text that is not a number is written to the console, and DigsRemaining keeps its
			// previous value.
			try
			{
				m_DigsRemaining=int.Parse(markup);
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
			}
		}

		/// Parser part
		private ArrayList ParseDocument(string content)
		{
			// Each entry starts at the marked table cell. Its font tag must come before the next
			// closing anchor, and the keyword is the text between that font tag and the following
			// "</font". The search resumes from there.
			ArrayList keywords = new ArrayList();
			int index =0;
			int end   =0;

			while(true)
			{
				index = content.IndexOf(@"<td width='19' class='normal'", index);
				if(index<0)
				{
					break;
				}

				end = content.IndexOf(@"</a>", index);
				if(end<0)
				{
					break;
				}

				string tag = @"<font face = 'Arial' size = '2'>";
				index = content.IndexOf(tag, index);
				// A missing marker, or a font tag past the entry's anchor, stops the whole scan,
				// so only the entries found so far are returned.
				if(index<0 || index>end)
				{
					break;
				}
				end = content.IndexOf(@"</font", index);
				if(end<0)
				{
					break;
				}

				string href = content.Substring(index, end-index);
				// The substring starts at the font tag, so removing the tag leaves only the
				// keyword. For example, "<font face = 'Arial' size = '2'>seo tools" becomes "seo
				// tools".
				href = href.Replace(tag,string.Empty);

				Phrase ph = new Phrase();
				ph.Name = href;

				keywords.Add(ph);

				index=end;
			}

			return keywords;
		}

		private string GetHtmlDocument(string phrase)
		{						
			string url = m_Url1 + HttpUtility.UrlEncode(phrase) + m_Url2;

			return CWebDocument.CreateHtmlFromUrl(url, User, Password);
		}

		/// <summary>
		/// Returns only the URL prefix, without the phrase or the trailing query part.
		/// </summary>
		public string URL
		{
			get
			{
				return m_Url1;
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
				m_UserName=value;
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
				m_Password=value;
			}
		}

		public int DigsRemaining
		{
			get
			{
				return m_DigsRemaining;
			}
		}
	}
	
	/// <summary>
	/// basic 
	/// </summary>
	public class CWebDocument
	{
		public static string CreateHtmlFromUrl(string url, string user, string pwd)
		{			
			HttpWebRequest objHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
						
			objHttpWebRequest.UserAgent = "User-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; iebar; .NETCLR 1.1.4322)";
			objHttpWebRequest.Accept    = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
			objHttpWebRequest.Headers.Add("Accept-Language:en-us");
			// The timeout is in milliseconds, so the request may take up to 35 seconds.
			objHttpWebRequest.Timeout = 35000;

			// Credentials are attached only when both the user name and the password are
			// non-empty.
			if(user!=string.Empty && pwd!=string.Empty)
			{
				objHttpWebRequest.Credentials = new NetworkCredential(user, pwd);
			}
			
			string content=string.Empty;
			HttpWebResponse objHttpWebResponse=null;

			try
			{
				objHttpWebResponse=(HttpWebResponse)objHttpWebRequest.GetResponse();

				// if stream is null return
				Stream s = objHttpWebResponse.GetResponseStream();
				if(s==null)
					return null;

				// else continue
				StreamReader objStreamReader = new StreamReader(s);

				if(objStreamReader!=null)
				{
					content=objStreamReader.ReadToEnd();
					objStreamReader.Close();
				}
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
				return null;
			}
			finally
			{
				// The response is closed in every case, so its connection goes back to the pool.
				if(objHttpWebResponse!=null)
					objHttpWebResponse.Close();
			}

			return content;
		}
	}
}
