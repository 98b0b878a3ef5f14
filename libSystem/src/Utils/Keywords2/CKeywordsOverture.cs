/*
 * Fetches a keyword suggestion page for the root keyword and scrapes it into CKeyword entries.
 * Each table row is tested for a numeric count cell and a phrase-name cell. Rows lacking either
 * are skipped; the others are added to the base collection. iParse returns the resulting
 * oKeywords.Count, or -1 when no page came back.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;

namespace libSystem.Utils.Keywords2
{
    public class CKeywordsOverture : CKeywordsWithParser
    {
        const string m_sUrl = "http://inventory.overture.com/d/searchinventory/suggestion/?term=";
        private enum State
        {
            NOTHING,
            TABLE,
            FST_PHRASE,
            FST_PHS_COUNT,
            FST_PHS_NAME,
            IS_PHRASE,
            PHRASE_COUNT, 
            PHRASE_NAME
        }

        public CKeywordsOverture(string a_sRootKeyword)
            : base(a_sRootKeyword)
        {
        }
        public override int iParse()
        {
            // A null document is reported as -1. Any other string, even an empty one, is parsed.
            string s = sGetKeywordsHtmlDocument();
            if (s == null)
                return -1;
            return ParseKeywordsFromDocument(s);
        }

        #region parse overture
        private int ParseKeywordsFromDocument(string a_sContent)
        {
            CKeyword oKeyword = null;
            // Lazily matches one <tr> through the next </tr>. [^*] also matches newlines, so a row
            // may span several lines but may not contain '*'.
            string pattern = "<tr[^>]*>(?<row>[^*]*?)</tr>";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match m = regex.Match(a_sContent);
            string res = m.Value;
            MatchCollection rows = regex.Matches(a_sContent);
            foreach (Match row in rows)
            {
                // The count is checked first, so a row without a parseable count is dropped even
                // when it has a name.
                int iCount = iGetPhraseCount(row.Value);
                if (iCount < 0)
                    continue;

                string sName = sGetPhraseName(row.Value);
                if (sName == null)
                {
                    continue;
                }

                oKeyword = new CKeyword();
                oKeyword.sKeyword = sName;
                oKeyword.iSearches = iCount;
                Add(oKeyword);
            }
            return oKeywords.Count;
            
        }

        private int iGetPhraseCount(string a_sContent)
        {
            // The count follows "&nbsp;" in a verdana cell and must pass int.Parse. A thousands
            // separator such as "1,234" makes it fail, and the row is skipped.
            string pattern = @"<td><font face=\""verdana,sans-serif\"" .*>&nbsp;(?<count>[^>]*)</td>";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match m = regex.Match(a_sContent);
            if (m.Success)
            {
                try
                {
                    return int.Parse(m.Groups["count"].Value);
                }
                catch
                {
                    return -1;
                }
            }
            return -1;
        }

        private string sGetPhraseName(string a_sContent)
        {
            // For example, <td>&nbsp;<a href=...><font face="verdana,sans-serif" size=1
            // color=#000000>blue shoes</a></td> yields "blue shoes". The '.*' matches within a
            // single line only.
            string pattern = @"<td>&nbsp;<a href=.*<font face=\""verdana,sans-serif\"" size=1 color=#000000>(?<name>[^>]*)</a></td>";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match m = regex.Match(a_sContent);
            if (m.Success)
            {
                return m.Groups["name"].Value;
            }
            else
            {
                // The fallback pattern covers the other cell style. It has no IgnoreCase option,
                // so it matches case-sensitively.
                pattern = @"<td><font face=\""verdana,sans-serif\"" size=2 color=E8E8E8>&nbsp;(?<name>[^>]*)</a></td>";
                regex = new Regex(pattern);
                m = regex.Match(a_sContent);
                if (m.Success)
                {
                    return m.Groups["name"].Value;
                }
            }
            return null;
        }
        #endregion

        string sGetKeywordsHtmlDocument()
        {
            // The keyword is URL-encoded: "blue shoes" becomes "term=blue+shoes".
            string sUrl   = m_sUrl + HttpUtility.UrlEncode(sRootKeyword);
            
            return csHttp.GetDocumentFromUrl(sUrl);
        }

        /// <summary>
        /// Returns the base URL without any term appended.
        /// </summary>
        public string URL
        {
            get { return m_sUrl; }
        }
    }
}
