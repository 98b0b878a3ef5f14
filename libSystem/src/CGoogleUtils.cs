/*
 * Scrapes web pages with regular expressions to get a page-rank figure from a checker page, a
 * result count from a web search page, and ad listings from a search results document. Each
 * network method fetches HTML through csHttp.GetDocumentFromUrl and returns -1 when the fetch
 * yields null or the pattern does not match. sWebSearchRequest builds the search URL. Both ad
 * methods go through oaExtractAdWordsItems, which finds each ad block with one pattern and splits
 * it into fields with a second.
 */
using System.Collections;
using System.Text.RegularExpressions;
using System;
using libSystem;

namespace libSystem
{
	/// <summary>
	/// libGoogle
	/// </summary>
	public class CGoogleUtils
	{
		public static int iPageRank(string a_sUrl)
		{
			// The caller's URL is placed into the checker page's query string exactly as given.
			a_sUrl = "http://extra-traffic.com/pra_checker.htm.en.htm?url=" + a_sUrl + "&gpr=ON&check=+Check";
			string sDocument = csHttp.GetDocumentFromUrl(a_sUrl);
			if (sDocument == null)
				return -1;
			//<FONT color=#000000 face=verdana size=1>6
			string  sRegex  = "<FONT color=#000000 face=verdana size=1>(?<rank>[0-9]{1,2})\\n</font></td>";
			// Case is ignored, so the tags match in either case; the rank must be one or two
			// digits followed directly by a newline and the closing font and cell tags.
			Regex   rx      = new Regex(sRegex, RegexOptions.IgnoreCase);
			Match   m       = rx.Match(sDocument);
			int     iRank   = -1;
			if (m.Success)
			{
				try
				{
					// A failed parse is logged and leaves iRank at -1, so callers see the same
					// value as for no match.
					iRank = Int32.Parse(m.Groups["rank"].ToString());
				}
				catch(Exception ex)
				{
					CExceptionsDrain.OnException(ex);
					Console.WriteLine(ex.ToString());
				}
			}
			return iRank;
		}
		public static long lPhrasePopularity(string a_sPhrase)
		{
			long lCountPhrase = -1;
			string  sPhraseQuery = sWebSearchRequest(a_sPhrase);

			string  sDocument	  = csHttp.GetDocumentFromUrl(sPhraseQuery);
			if (sDocument == null)
				return -1;
			// Lazy quantifiers take the first bold run after "Results ... of", so text like
			// "Results 1 - 10 of about <b>1,234</b>" yields a count group of "1,234".
			string  sRegex		  = "<font size=-1>Results.*?of.*?<b>(?<count>[^<]*?)</b>";
			Regex   rx			  = new Regex(sRegex);
			Match   m			  = rx.Match(sDocument);
			if (m.Success)
			{
				string sRDigit	  = m.Groups["count"].Value;
				// Thousands separators are removed before parsing, so "1,234" becomes 1234; a
				// parse failure is not caught here and reaches the caller.
				sRDigit			  = sRDigit.Replace(",", string.Empty);
				lCountPhrase	  = Int64.Parse(sRDigit);
			}
			return lCountPhrase;
		}

		public static string sWebSearchRequest(string a_sPhrase)
		{
			// Only the empty string is rejected; a null phrase goes on to Regex.Replace, which
			// throws ArgumentNullException.
			if (a_sPhrase == string.Empty)
				throw new ArgumentException("[Illegal phrase Exception!] Phrase can't be empty.");
			// remove all non alphanumeric characters except spaces
			string sRSpecial	= Regex.Replace(a_sPhrase, "[^\\w\\s]", "");
			// replace spaces with '+'
			sRSpecial			= sRSpecial.Replace(" ","+");
			sRSpecial			= sRSpecial.Replace("\"","%22");
			// Example: "cheap flights!" becomes q=cheap+flights; whitespace other than spaces,
			// such as tabs, passes through because only spaces are replaced.
			string sGoogleSearchWebPhraseRequest = @"http://www.google.com/search?hl=en&gl=us&q=" + sRSpecial;
			return sGoogleSearchWebPhraseRequest;
		}

		public static ArrayList oaAdwordsAllItems(string a_sDocument)
		{
			// Ads whose anchor id starts with pa are extracted first, and each block ends at the
			// next <table, </font or <h2.
			ArrayList oaItems = new ArrayList();
			// <a id=pa0 ...
			oaItems  = oaExtractAdWordsItems(a_sDocument, oaItems, 
				"<a id=pa.*?href=(?<ad>[^*]*?)(<table|</font|<h2)",
				"^<a.*href=.*((q=(?<dest_url1>[^&]*)\\sonmouseover*[^>]*))>(?<title>.*)</a>.*<span class=a>(?<disp_url>.*)</span>(?<description>.*?)(<table|</font|<h2)"); 

			// The second pass handles ads whose anchor id starts with an, and its items are
			// appended after all pa items. Its inner pattern also accepts an adurl= destination.
			oaItems  = oaExtractAdWordsItems(a_sDocument, oaItems, 
				"<a id=an.*?href=(?<ad>[^*]*?)<br>  ", 
				"^<a.*href=.*((q=(?<dest_url1>[^&]*)[^>]*)|(adurl=(?<dest_url2>[^>]*)))>(?<title>.*)</a></font><br>(?<description>.*)<span class=a>(?<disp_url>.*)</span.*$" );
			return oaItems;
		}
		/// <summary>
		/// Fills and returns the same list it is given, so successive passes accumulate into one
		/// ArrayList.
		/// </summary>
		private static ArrayList oaExtractAdWordsItems(string a_sDocument, ArrayList a_oaItems, string a_sDocRegex, string a_sAdRegex)
		{
			Regex rxAllItems = new Regex(a_sDocRegex, RegexOptions.Compiled);
			Regex rxOneItem	= new Regex(a_sAdRegex, RegexOptions.Compiled);

			MatchCollection mcAllItems = rxAllItems.Matches(a_sDocument);

			foreach(Match mSingleAd in mcAllItems)
			{
				string ad = mSingleAd.Value;
				// Bold tags are stripped and non-breaking spaces become plain spaces before the
				// inner match, so the field patterns need not allow for them.
				ad = ad.Replace("<b>","");
				ad = ad.Replace("</b>","");
				ad = ad.Replace("&nbsp;", " ");
				Match m = rxOneItem.Match(ad);

				// If the inner pattern fails, every group reads as an empty string, so an item
				// with empty fields is still added.
				string sTitle         = m.Groups["title"].Value.Trim();
				string sDescription   = m.Groups["description"].Value.Trim();
				string sDestUrl1	  = csConvert.sUrlToString(m.Groups["dest_url1"].Value.Trim());
				string sDestUrl2	  = csConvert.sUrlToString(m.Groups["dest_url2"].Value.Trim());
				// The q= destination wins, and the adurl= one is used only when q= gives an empty
				// string.
				string sDestUrlCombined =sDestUrl1==string.Empty?sDestUrl2:sDestUrl1;
				string sDispUrl       = m.Groups["disp_url"].Value.Trim();
				CAdwordsItem oItem = new CAdwordsItem();
				oItem.Set(sTitle, sDescription, sDispUrl, sDestUrlCombined);

				a_oaItems.Add(oItem);
			}
			return a_oaItems;
		}
		/// <summary>
		/// Runs only the an pass; its two patterns duplicate the second pass in oaAdwordsAllItems
		/// and must change together with it.
		/// </summary>
		public static ArrayList oaAdwordsItems(string a_sDocument)
		{
			ArrayList oaItems = new ArrayList();
			oaItems  = oaExtractAdWordsItems(a_sDocument, oaItems, 
				"<a id=an.*?href=(?<ad>[^*]*?)<br>  ", 
				"^<a.*href=.*((q=(?<dest_url1>[^&]*)[^>]*)|(adurl=(?<dest_url2>[^>]*)))>(?<title>.*)</a></font><br>(?<description>.*)<span class=a>(?<disp_url>.*)</span.*$" );
			return oaItems;
		}
	}
}
