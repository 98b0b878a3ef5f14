using System;
using System.Collections.Generic;
using libSystem;
using System.Text.RegularExpressions;

namespace TalneBex
{
    public class CNewsPlugin : CToolbarPlugin
    {
        private CNewsList m_oNewsList = new CNewsList();
        private callbackNewsData m_fnCallback = null;

        public CNewsPlugin(callbackNewsData a_fnCallback)
        {
            m_fnCallback = a_fnCallback;
        }

        public callbackNewsData fnCallback
        {
            get
            {
                return m_fnCallback;
            }
        }

        public CNewsList oNewsList
        {
            get
            {
                return m_oNewsList;
            }
        }

        /// <summary>
        /// Counts items newer than now minus the span; for example, a one-hour span counts items
        /// after 09:00 when it is 10:00. The comparison uses local time.
        /// </summary>
        public int iGetItemsLately(TimeSpan a_oTimeSpan)
        {
            int iCount = 0;
            foreach (KeyValuePair<DateTime, CNewsItem> oItem in oNewsList)
            {
                CNewsItem oNewsItem = oItem.Value;
                if (oNewsItem.dtTime > DateTime.Now - a_oTimeSpan) iCount++;
            }

            return iCount;
        }

        /// <summary>
        /// Counts items strictly newer than the last time the user watched the list, which is kept
        /// in the news settings.
        /// </summary>
        public int iNewItemsSinceLastWatch
        {
            get
            {
                DateTime dtLastItemWatchedDate = CNewsSettings.dtLastItemWatchedDate;
                int iCount = 0;

                for (int i = 0; i < oNewsList.Count; i++)
                {
                    if (oNewsList.Keys[i] > dtLastItemWatchedDate) iCount++;
                }
               
                return iCount;
            }
        }

        /// <summary>
        /// Fetches the news page and adds headlines not seen before. The callback always runs,
        /// whether the fetch returned nothing or the parse failed.
        /// </summary>
        protected override void Start()
        {
             try
             {
                 string sNewsWatchUrl = "http://www.imnewswatch.com/";
                 string sText = csHttp.GetDocumentFromUrl(sNewsWatchUrl);
                 if (sText == null) return;
                 
                  ParseNewsDataResponse(sText);
             }
             catch (Exception oException)
             {
                 CExceptionsDrain.OnException(oException);
             }
             finally
             {
                 if (m_fnCallback != null) m_fnCallback(this);
             }
        }

        /// <summary>
        /// Each block runs from an &lt;h1&gt; to the first following "&lt;/i&gt;&lt;/div&gt;", and
        /// the inner pattern pulls out the link, the title and the time text.
        /// </summary>
        private void ParseNewsDataResponse(string a_sResponse)
        {
            Regex oRegX = new Regex(@"<h1>(.*?)</i></div>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection oNewsItems = oRegX.Matches(a_sResponse);

            foreach (Match oNewsMatch in oNewsItems)
            {
                Regex oInnerRegX = new Regex("<h1>\\s*<a href=\"(?<link>.*?)\"[.^<]*>(?<title>.*?)</a>.*<i>(?<time>.*?)</i>",
                        RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

                Match oItemMatch = oInnerRegX.Match(oNewsMatch.Value);

                if (oItemMatch.Success)
                {
                    // The time is parsed with the current culture's date format. One unparseable
                    // item throws and stops the rest of this parse, although items already added
                    // stay in the list.
                    CNewsItem oNewsItem = new CNewsItem(oItemMatch.Groups["title"].Value,
                                                        oItemMatch.Groups["link"].Value,
                                                        Convert.ToDateTime(oItemMatch.Groups["time"].Value));

                    // Items are deduplicated by time only, so a second headline with the same time
                    // is dropped.
                    if (m_oNewsList.IndexOfKey(Convert.ToDateTime(oItemMatch.Groups["time"].Value)) < 0)
                        m_oNewsList.Add(oNewsItem);
                }
            }
        }
    }
}
