/*
 * Shows a dialog listing news items from a CNewsPlugin as an HTML table in a WebBrowser, with an
 * ad block from CAds in a second browser. The caller must use this class's own ShowDialog, which
 * builds the page and then moves the stored last-watched date forward. Rows newer than that date
 * get a pale yellow background. Titles are HTML-encoded and then marked up with yellow spans
 * around an author part or a text before certain verbs. The page text is built by substituting
 * ~~NAME~~ placeholders in constant templates.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace TalneBex
{
    /// <summary>
    /// Display IMNewsWatch news on toolbar
    /// </summary>
    public partial class formNews : Form
    {
        /// <summary>
        /// Page shell; its single placeholder ~~NEWS_ROWS~~ receives the concatenated row markup.
        /// </summary>
        private const string HTML_TEMPLATE = "<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.0 Transitional//EN'> <html xmlns='http://www.w3.org/1999/xhtml'> <head> <title></title> <style type='text/css'> a:visited { color:blue; } td { font-family:arial;font-size:8pt; } </style> </head> <body> <table>     <tr>         <td>             <table cellpadding='5' cellspacing='0' border='1'>                 <tr style='font-weight:bold;background-color:Silver;text-align:center;'>                     <td class='tabletitle'>Time</td><td>Title</td>                 </tr>                 ~~NEWS_ROWS~~             </table>         </td>     </tr> </table> </body> </html>";
        /// <summary>
        /// One table row per item; ~~BACKGROUNDCOLOR~~, ~~TIME~~, ~~LINK~~ and ~~TITLE~~ are each
        /// filled by BuildNewsHtml.
        /// </summary>
        private const string HTML_NEWS_RAW = "<tr style='background-color:~~BACKGROUNDCOLOR~~;'><td>~~TIME~~</td><td><a target='_blank' href='~~LINK~~'>~~TITLE~~</a></td></tr>";
        
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panelNews;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabelImnewswatch;
        private System.Windows.Forms.Panel panelEditorsPicks;

        //local variables
        private CNewsPlugin m_oNews = null;
        /// <summary>
        /// May be null, in which case the ads browser is left empty.
        /// </summary>
        private CAds m_oAds = null;
        private System.Windows.Forms.WebBrowser wbNews;
        private System.Windows.Forms.WebBrowser wbEditorsPicks;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_oNews">CNewsPlugin object</param>
        public formNews(CNewsPlugin a_oNews, CAds a_oAds)
        {
            InitializeComponent();
            m_oNews = a_oNews;
            m_oAds = a_oAds;
        }

        /// <summary>
        /// call this method instead of Dialog()
        /// </summary>
        public void ShowDialog()
        {
            DisplayHtml();

            // Runs after DisplayHtml so this showing still highlights items newer than the
            // previous mark; moving it earlier would clear all highlights. Assumes oNewsList is
            // sorted by date with the newest key last; an empty list keeps the previous mark.
            if (m_oNews.oNewsList.Count > 0)
                CNewsSettings.dtLastItemWatchedDate = m_oNews.oNewsList.Keys[m_oNews.oNewsList.Count - 1];

            base.ShowDialog();
        }

        private void DisplayHtml()
        {
            this.wbNews.DocumentText = BuildNewsHtml(m_oNews);
        }

        /// <summary>
        /// Builds the full page and, as a side effect, loads the ads browser. It reads the
        /// last-watched date once, before the loop, so every row is compared against the same mark.
        /// </summary>
        private string BuildNewsHtml(CNewsPlugin a_oNews)
        {
            StringBuilder oAllNewsItemsHtml = new StringBuilder();
            DateTime dtLastWatchTime = CNewsSettings.dtLastItemWatchedDate;

            foreach (KeyValuePair<DateTime, CNewsItem> news in a_oNews.oNewsList)
            {
                CNewsItem oNewsItem = news.Value;
                StringBuilder lsbEachNewsItem = new StringBuilder(HTML_NEWS_RAW);
                // The comparison is strict, so an item whose time equals the mark is shown white.
                if (oNewsItem.dtTime > dtLastWatchTime)
                    lsbEachNewsItem = lsbEachNewsItem.Replace("~~BACKGROUNDCOLOR~~", "#ffffcc");
                else
                    lsbEachNewsItem = lsbEachNewsItem.Replace("~~BACKGROUNDCOLOR~~", "white");

                lsbEachNewsItem = lsbEachNewsItem.Replace("~~TIME~~", oNewsItem.dtTime.ToShortDateString() + "<br />" + oNewsItem.dtTime.ToShortTimeString());
                lsbEachNewsItem.Replace("~~TITLE~~", sFormatNewsTitle(oNewsItem.sTitle));
                // The link is encoded because it sits inside a single-quoted href attribute.
                lsbEachNewsItem = lsbEachNewsItem.Replace("~~LINK~~", WebUtility.HtmlEncode(oNewsItem.oLink.AbsoluteUri));

                // Inserting at position 0 reverses the enumeration order. With the list sorted
                // oldest first, the newest item appears at the top of the table.
                oAllNewsItemsHtml.Insert(0, lsbEachNewsItem.ToString());
            }

            StringBuilder lsbPage = new StringBuilder(HTML_TEMPLATE);
            lsbPage = lsbPage.Replace("~~NEWS_ROWS~~", oAllNewsItemsHtml.ToString());

            // Loading ads happens on every rebuild, not only the first.
            if (m_oAds != null)
                wbEditorsPicks.DocumentText = m_oAds.sVerticalAdsBlock();

            return lsbPage.ToString();
        }

        /// <summary>
        /// Encodes the title first, so the separator is encoded the same way to match. For example,
        /// "Tool' by Ann" becomes "Tool&amp;#39; by &lt;span
        /// style='background-color:yellow;'&gt;Ann&lt;/span&gt;", with the span running to the end
        /// of the title.
        /// </summary>
        private string sFormatNewsTitle(string a_sNewsTitle)
        {
            a_sNewsTitle = WebUtility.HtmlEncode(a_sNewsTitle);
            string sBy = WebUtility.HtmlEncode("' by ");
            if (a_sNewsTitle.IndexOf(sBy) >= 0)
                a_sNewsTitle = a_sNewsTitle.Replace(sBy, sBy + "<span style='background-color:yellow;'>") + "</span>";
            a_sNewsTitle = sFormatNewsTitleBySignature(a_sNewsTitle, " Launches ");
            a_sNewsTitle = sFormatNewsTitleBySignature(a_sNewsTitle, " Pre-Launches ");
            a_sNewsTitle = sFormatNewsTitleBySignature(a_sNewsTitle, " Releases ");
            a_sNewsTitle = sFormatNewsTitleBySignature(a_sNewsTitle, " Announces ");

            return a_sNewsTitle;
        }

        /// <summary>
        /// Wraps everything before the first match in a yellow span and pads the signature with
        /// spaces. For example, "Acme Launches X" becomes "&lt;span ...&gt;Acme&lt;/span&gt;
        /// Launches  X". Every occurrence is replaced, not only the first.
        /// </summary>
        private string sFormatNewsTitleBySignature(string a_sNewsTitle, string a_sSignature)
        {
            if (a_sNewsTitle.IndexOf(a_sSignature) >= 0)
                a_sNewsTitle = "<span style='background-color:yellow;'>" + a_sNewsTitle.Replace(a_sSignature, "</span> " + a_sSignature + " ");

            return a_sNewsTitle;
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            // The settings dialog is modal, and the news page is not rebuilt after it closes.
            formNewsSettings frm = new formNewsSettings();
            frm.ShowDialog();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds both the news page and the ads block from the current in-memory list.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            DisplayHtml();
        }

        private void linkLabelImnewswatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.imnewswatch.com");
        }
    }
}
