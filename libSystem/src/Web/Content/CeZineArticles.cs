/*
 * Searches ezinearticles.com by keyword, scrapes the result page with a regular expression, and
 * stores each hit as a CArticle in this collection under its URL. iGetArticleList fetches the page
 * and passes it to ParseArticleListDocument. GetArticle is static and independent of the
 * collection: it pulls one article's body from the site's print view.
 */
using System;
using System.Text.RegularExpressions;

namespace libSystem.Web.Content
{
    public class CeZineArticles : CArticles
    {
        public int iGetArticleList(string a_sKeyword)
        {
            // The keyword is URL-encoded before it is appended. A null page from the fetch makes
            // the method return 0 without parsing.
            string a_sHtml = csHttp.GetDocumentFromUrl("http://www.ezinearticles.com/?sopt=body&Search=Search&act=dosearch&stxt=" + csConvert.sStringToUrl(a_sKeyword));


            if (a_sHtml == null)
            {
                return 0;
            }

            ParseArticleListDocument(a_sHtml);

           return Count;
        }

        private void ParseArticleListDocument(string a_sHtml)
        {
            // Without Singleline, "." does not match newlines, so each href, title, summary and
            // tail must sit on one line, while the \s* between the divs can cross lines. The lazy
            // groups stop at the first closing tag that follows.
            Regex arts = new Regex ("<div\\s*class=\"srch_title\"><a\\s*href=\"(?<href>.*?)\">(?<title>.*?)</a>.*?</div>\\s*" +
                                    "<div\\s*class=\"srch_sum\">(?<summary>.*?)</div>\\s*" +
                                    "<div\\s*class=\"srch_tail\">(?<absolute_url>.*?) - (?<date>.*?)</div>"
                                    , RegexOptions.Compiled);


            MatchCollection matches=arts.Matches (a_sHtml);
            
            foreach (Match m in matches)
            {
                //Construct Url from href
                string sUrl = "http://ezinearticles.com" + m.Groups["href"].Value.Trim();
                                                           
                string sTitle = csText.RemoveAllHtmlTags (m.Groups["title"].Value.Trim());
                string sSummary = csText.RemoveAllHtmlTags(m.Groups["summary"].Value.Trim());

                DateTime oDateTime;
                // If the date does not parse, oDateTime is left as DateTime.MinValue and the
                // article is still added.
                DateTime.TryParse(m.Groups["date"].Value.Trim(), out oDateTime);
                CArticle oArticle = new CArticle(sUrl, string.Empty, sTitle, sSummary, oDateTime);
                this[oArticle.sUrl] = oArticle;
            }
        }

        public static string GetArticle(string a_sArticleUrl)
        {
            try
            {
                // Adding "&opt=print" assumes the article URL already carries a query string.
                string sHtml = csHttp.GetANSIDocumentFromUrl(a_sArticleUrl + "&opt=print");
                if (sHtml == null)
                {
                    return string.Empty;
                }

                // Singleline lets the body span several lines. The lazy group ends at the first
                // "</div>" after the opening tag.
                Regex oRegex = new Regex ("<div id=\"body\">(?<body>.*?)</div>", RegexOptions.Compiled | RegexOptions.Singleline);
                string sArticle = string.Empty;
                
                Match oMatch = oRegex.Match (sHtml);

                if (oMatch.Success)
                    sArticle = oMatch.Groups["body"].Value;

                return sArticle;
            }
            catch
            {
                // Any failure while fetching or matching gives an empty string, the same result as
                // a missing page or no match.
                return string.Empty;
            }
        }
    }
}
