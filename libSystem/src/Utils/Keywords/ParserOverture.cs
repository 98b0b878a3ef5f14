/*
 * Downloads a keyword suggestion page for a phrase and turns its table rows into Phrase objects
 * that hold a name and a search count. GetResults builds the query URL and fetches the page
 * through CWebDocument with the User and Password properties. It then hands the text to
 * ParseDocument, which cuts it into <tr> rows with a regex. A row becomes a Phrase only when
 * iGetPhraseCount reads a non-negative count and sGetPhraseName finds a name, and other rows are
 * dropped without notice. Results keep page order.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;


namespace libSystem.Utils.Keywords
{
    public class ParserOverture : IKeywordsParser
    {
        private const string m_Url = @"http://inventory.overture.com/d/searchinventory/suggestion/?term=";

        private string m_UserName = String.Empty;
        public ParserOverture()
        {
        }

        /// <summary>
        /// Returns null only when the download returns null. A page that downloads but holds no
        /// usable rows gives an empty list instead, so callers must tell the two cases apart.
        /// </summary>
        public ArrayList GetResults(string phrase)
        {

            string document = GetHtmlDocument(phrase);
            if (document == null)
                return null;

            ArrayList arr = ParseDocument(document);

            return arr;
        }

        public void SetDigsLeft()
        {
            
        }

        enum State
        {
            NOTHING,
            TABLE,
            FST_PHRASE,
            FST_PHS_COUNT,
            FST_PHS_NAME,
            IS_PHRASE,
            PHRASE_COUNT,
            PHRASE_NAME
        };

        private ArrayList ParseDocument2(string content)
        {
            ArrayList arr = new ArrayList();

            string[] splitted = content.Split('<');
            State state = State.NOTHING;
            Phrase p = null;
            string[] s = null;
            foreach (string sp in splitted)
            {

                switch (state)
                {
                    case State.NOTHING:
                        if (sp.StartsWith(@"table border=0 cellpadding=1 cellspacing=0 bgcolor=#FFFFFF width=270>"))
                        {
                            state = State.TABLE;
                        }
                        break;

                    case State.TABLE:
                        if (sp.StartsWith("tr bgcolor=\"#F4F4F4\">"))
                        {
                            state = State.IS_PHRASE;
                        }
                        else if (sp.StartsWith(@"tr bgcolor=#333333>"))
                        {
                            state = State.FST_PHRASE;
                        }
                        break;

                    case State.FST_PHRASE:
                        if (sp.StartsWith(@"font face=""verdana,sans-serif"" size=2 color=E8E8E8>&nbsp;"))
                        {
                            p = new Phrase();
                            // Splitting on ';' leaves the text after "&nbsp;" in s[1]. For
                            // "...E8E8E8>&nbsp;1234", s[1] is "1234". If parsing fails, Count is
                            // not assigned and the phrase is still kept.
                            s = sp.Split(';');
                            try
                            {
                                p.Count = Int32.Parse(s[1]);
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.ToString());
                            }

                            state = State.FST_PHS_COUNT;
                        }
                        break;

                    case State.IS_PHRASE:
                        if (sp.StartsWith(@"font face=""verdana,sans-serif"" size=1>&nbsp;"))
                        {
                            p = new Phrase();
                            s = sp.Split(';');
                            try
                            {
                                p.Count = Int32.Parse(s[1]);
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.ToString());
                            }

                            state = State.PHRASE_COUNT;
                        }
                        break;

                    case State.FST_PHS_COUNT:
                        if (sp.StartsWith(@"font face=""verdana,sans-serif"" size=2 color=E8E8E8>&nbsp;"))
                        {
                            s = sp.Split(';');
                            p.Name = s[1];
                            arr.Add(p);
                            state = State.IS_PHRASE;
                        }
                        break;

                    case State.PHRASE_COUNT:
                        if (sp.StartsWith(@"font face=""verdana,sans-serif"" size=1 color=#000000>"))
                        {
                            s = sp.Split('>');
                            p.Name = s[1];
                            arr.Add(p);
                            state = State.IS_PHRASE;
                        }
                        break;
                }

            }

            return arr;
        }
        /// <summary>
        /// Each whole row match, tags included, goes to the helpers, not the named row group. The
        /// count is read first, and the name is searched only when the count is valid.
        /// </summary>
        private ArrayList ParseDocument(string a_sContent)
        {
            ArrayList arr = new ArrayList();
            string sPhrase;
            int iPhraseCount;
            Phrase p;

            // Lazily matches from a <tr> tag to the nearest </tr>. The class [^*] also takes line
            // breaks, so rows spread over several lines still match. A row that contains '*'
            // cannot match from its own <tr>, and the search moves on to the next one. For
            // "<tr><td>a</td></tr><tr>...", the first match ends at the first "</tr>".
            string sPattern = @"<tr[^>]*>(?<row>[^*]*?)</tr>";
            Regex rgex = new Regex(sPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            MatchCollection c = rgex.Matches(a_sContent);
            foreach (Match matche in c)
            {
                iPhraseCount = iGetPhraseCount(matche.Value);
                if (iPhraseCount < 0)
                    continue;
                sPhrase = sGetPhraseName(matche.Value);
                if (sPhrase == null)
                    continue;
                p = new Phrase();
                p.Name = sPhrase;
                p.Count = iPhraseCount;

                arr.Add(p);
            }

            return arr;
        }

        /// <summary>
        /// Returns the integer after "&amp;nbsp;" in a verdana font cell, or -1 when the pattern is
        /// absent or the text is not a plain integer. The count group must run straight into
        /// "&lt;/td&gt;" with no '&gt;' in between, so "size=1&gt;&amp;nbsp;1234&lt;/td&gt;" gives
        /// 1234. A parsed negative value is also below zero, and ParseDocument drops that row the
        /// same way it drops a failure.
        /// </summary>
        private int iGetPhraseCount(string a_sContent)
        {
            // The greedy .* does not cross line breaks, so the count comes from the last "&nbsp;"
            // cell on the same line that is closed by </td>.
            string sPattern = @"<td><font face=\""verdana,sans-serif\"" .*>&nbsp;(?<count>[^>]*)</td>";
            Regex rgex;
            Match m;

            rgex = new Regex(sPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            m = rgex.Match(a_sContent);

            if (m.Success)
            {
                try
                {
                    return Int32.Parse(m.Groups["count"].Value);
                }
                catch
                {
                    return -1;
                }
            }
            else
                return -1;
        }

        /// <summary>
        /// Returns the link text of the row's name cell, or null when neither pattern matches,
        /// which makes ParseDocument drop the row. The text is returned as it stands in the HTML,
        /// so entities such as &amp;amp; are not decoded. For "...size=1 color=#000000&gt;blue
        /// shoes&lt;/a&gt;&lt;/td&gt;" the name is "blue shoes".
        /// </summary>
        private string sGetPhraseName(string a_sContent)
        {
            // The greedy .* lets any tags sit between the link and the font tag, but only on one
            // line, since '.' does not match line breaks. The name itself may not contain '>'.
            string sPattern = @"<td>&nbsp;<a href=.*<font face=\""verdana,sans-serif\"" size=1 color=#000000>(?<name>[^>]*)</a></td>";

            Regex rgex;
            Match m;

            rgex = new Regex(sPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            m = rgex.Match(a_sContent);

            if (m.Success)
                return m.Groups["name"].Value;
            else
            {
                // Fallback for rows whose name follows "&nbsp;" in the size=2 E8E8E8 font. This
                // pattern matches case-sensitively, unlike the first one.
                sPattern = @"<td><font face=\""verdana,sans-serif\"" size=2 color=E8E8E8>&nbsp;(?<name>[^>]*)</a></td>";
                rgex = new Regex(sPattern);
                m = rgex.Match(a_sContent);
                if (m.Success)
                    return m.Groups["name"].Value;
                else
                    return null;
            }
        }

        /// <summary>
        /// The escaped phrase is appended right after "term=" in the base URL. For "red shoes &amp;
        /// socks" the query ends in "term=red+shoes+%26+socks".
        /// </summary>
        private string GetHtmlDocument(string phrase)
        {
            // Spaces become '+'. Every other reserved or non-ASCII character is percent-encoded.
            string url = m_Url + Uri.EscapeDataString(phrase).Replace("%20", "+");
            // Credentials are passed on every request. Both start as empty strings until the User
            // and Password setters are called.
            return CWebDocument.CreateHtmlFromUrl(url, User, Password);
        }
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

        private string m_Password = String.Empty;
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

        private int m_DigsRemaining = -1;

        public int DigsRemaining
        {
            get
            {
                return m_DigsRemaining;
            }
        }

    }
}
