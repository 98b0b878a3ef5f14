/*
 * Searches for articles by keyword, shows the matches in a list, fetches the body of the one the
 * user picks, and makes a reworded copy by swapping thesaurus words at random, which can then be
 * saved as text or HTML. A search turns the controls off, clears old results and starts
 * bgWorker_ArticleList, which fills m_oEzineArticles off the UI thread; its completion fills the
 * list and turns the controls back on. Clicking a row sets m_oSelectedArticle and starts
 * bgWorker_GetArticle, which stores the fetched body on that article; its completion loads the
 * article into both panes. Every Layout event recomputes all positions from the client size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using libSystem;
using libSystem.Web.Content;

namespace TalneBex
{
    public partial class formArticles : Form
    {
        /// <summary>
        /// Gap in pixels used by every layout method, between the group boxes and around their
        /// child controls.
        /// </summary>
        private const int mc_iMargin = 6;

        /// <summary>
        /// Written by the list worker's DoWork and read on the UI thread by the list and click
        /// handlers; the articles are keyed by URL.
        /// </summary>
        private CeZineArticles m_oEzineArticles = new CeZineArticles();
        /// <summary>
        /// Set on the UI thread before bgWorker_GetArticle starts. That worker's DoWork writes
        /// sBody onto it and its completion reads it, so it must not change while the worker is
        /// busy.
        /// </summary>
        private CArticle m_oSelectedArticle = null;
        


        public formArticles()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Called before every search, because listArticles__Populate appends rows and never
        /// removes them.
        /// </summary>
        public void Reset()
        {
            m_oEzineArticles.Clear();
            m_oSelectedArticle = null;
            this.listArticles.Items.Clear();
        }

        /// <summary>
        /// Shows the form without a modal loop and fills in the keyword box but does not start a
        /// search. a_sKeyword must not be null, since Trim is called on it.
        /// </summary>
        public void Show(string a_sKeyword)
        {
            base.Show();
            this.tstextKeyword.Text = a_sKeyword.Trim();
        }


        private void bgWorker_ArticleList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.listArticles__Populate();
        }

        /// <summary>
        /// e.Argument is the keyword text passed by tsbuttonSearch. The results go into
        /// m_oEzineArticles rather than into e.Result.
        /// </summary>
        private void bgWorker_ArticleList_DoWork(object sender, DoWorkEventArgs e)
        {
            string sKeyword = e.Argument as string;
            m_oEzineArticles.iGetArticleList(sKeyword);
        }


        private delegate void delegate_listArticles__Populate();

        /// <summary>
        /// Marshals itself onto the UI thread through Invoke when needed. It adds one row per
        /// article, with the URL in the hidden first column and the date as a three-letter month, a
        /// two-digit day and a four-digit year, then turns the controls back on.
        /// </summary>
        private void listArticles__Populate()
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new delegate_listArticles__Populate(listArticles__Populate));
            }
            else
            {
                foreach (KeyValuePair<string, CArticle> pair in m_oEzineArticles)
                {
                    CArticle oArticle = pair.Value;

                    // The URL kept as the item text is the key that listArticles_Click later looks
                    // up.
                    ListViewItem oListItem = this.listArticles.Items.Add(oArticle.sUrl);
                    oListItem.SubItems.Add(oArticle.sTitle);
                    oListItem.SubItems.Add(oArticle.sSummary);
                    oListItem.SubItems.Add(oArticle.dtDate.ToString("MMM dd, yyyy"));
                }

                this.EnableControls(true);
            }
        }


        /// <summary>
        /// Ignored while a fetch is running, so m_oSelectedArticle is not replaced while DoWork is
        /// writing to it. A fetch starts only when the URL of the first selected row is a key in
        /// the collection.
        /// </summary>
        private void listArticles_Click(object sender, EventArgs e)
        {
            if (this.bgWorker_GetArticle.IsBusy == true) return;

            this.ClearSelectedArticle();

            string sUrl = this.listArticles.SelectedItems[0].Text;
            if (m_oEzineArticles.ContainsKey(sUrl) == true)
            {
                    m_oSelectedArticle = m_oEzineArticles[sUrl];
                    this.bgWorker_GetArticle.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Clears only the original pane. The rewritten pane keeps its text until the next fetch
        /// completes and overwrites it.
        /// </summary>
        private void ClearSelectedArticle()
        {
            this.textOriginalTitle.Text = string.Empty;
            this.rtbOriginalArticle.Text = string.Empty;
        }


        private void bgWorker_GetArticle_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The fetched body is HTML, so it is converted to plain text and trimmed before it
            // goes into both panes.
            this.RestoreOriginalArticle(m_oSelectedArticle.sTitle, csText.sHtmlToText(m_oSelectedArticle.sBody).Trim());
        }

        /// <summary>
        /// The title appears twice, in the head and as a 14pt heading, and is inserted as it
        /// stands. Only the body passes through csText.sTextToHtml.
        /// </summary>
        private string sBuildHtmlArticle(CArticle a_oArticle)
        {
            StringBuilder oBuilder = new StringBuilder();

            oBuilder.Append("<html>");
            oBuilder.Append("<head>");
            oBuilder.Append("<title>" + a_oArticle.sTitle + "</title>");
            oBuilder.Append("</head>");
            oBuilder.Append("<body>");
            oBuilder.Append("<span style='font-size:14pt;'>" + a_oArticle.sTitle + "</span>");
            oBuilder.Append("<br/><br/>");
            oBuilder.Append(csText.sTextToHtml(a_oArticle.sBody));
            oBuilder.Append("</body>");
            oBuilder.Append("</html>");

            return oBuilder.ToString();
        }

        private void bgWorker_GetArticle_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread, so it changes no controls and only stores the result on the
            // selected article.
            m_oSelectedArticle.sBody = CeZineArticles.GetArticle(m_oSelectedArticle.sUrl);
        }


        private void formArticles_Load(object sender, EventArgs e)
        {
            // A width of 0 hides the URL column, but its text still holds the lookup key.
            this.listArticles.Columns[0].Width = 0;
        }


        /// <summary>
        /// The articles group spans the full width below the toolbar, and the original and
        /// rewritten groups split the rest of the form. With a client width of 904, each half is
        /// 904 / 2 - 12 = 440 wide, and the rewritten group starts at 6 + 440 + 12 = 458. The child
        /// layouts run last because they depend on the group sizes just set.
        /// </summary>
        private void form__UpdateLayout()
        {
            this.groupArticles.Top = this.toolStrip1.Height;
            this.groupArticles.Left = mc_iMargin;
            this.groupArticles.Width = this.ClientRectangle.Width - this.groupArticles.Location.X - mc_iMargin;

            this.groupOriginalArticle.Left = this.groupArticles.Left;
            this.groupOriginalArticle.Top = this.groupArticles.Location.Y + this.groupArticles.Height + mc_iMargin;
            this.groupOriginalArticle.Width = this.ClientRectangle.Width / 2 - 2 * mc_iMargin;
            this.groupOriginalArticle.Height = this.ClientRectangle.Height - this.groupOriginalArticle.Location.Y - mc_iMargin;

            this.groupRewrittenArticle.Left = this.groupOriginalArticle.Location.X + this.groupOriginalArticle.Width + 2 * mc_iMargin;
            this.groupRewrittenArticle.Top = this.groupOriginalArticle.Top;
            this.groupRewrittenArticle.Width = this.groupOriginalArticle.Width;
            this.groupRewrittenArticle.Height = this.groupOriginalArticle.Height;

            this.groupArticles__UpdateLayout();
            this.groupOriginalArticle__UpdateLayout();
            this.groupRewrittenArticle__UpdateLayout();
        }

        private void groupArticles__UpdateLayout()
        {
            this.listArticles.Top = this.groupArticles.DisplayRectangle.Top + mc_iMargin;
            this.listArticles.Left = this.groupArticles.DisplayRectangle.Left + mc_iMargin;
            this.listArticles.Width = this.groupArticles.DisplayRectangle.Width - 2 * mc_iMargin;
            // The list's own Y offset is subtracted so that its bottom edge stays one margin above
            // the bottom of the group.
            this.listArticles.Height = this.groupArticles.DisplayRectangle.Height - this.listArticles.Location.Y - mc_iMargin;
        }


        private void formArticles_Layout(object sender, LayoutEventArgs e)
        {
            this.form__UpdateLayout();
        }


        private void buttonBlogIt_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Pins the Restore button to the right edge and stretches the title box to match. The text
        /// box is placed under the title and fills the rest of the group.
        /// </summary>
        private void groupOriginalArticle__UpdateLayout()
        {
            this.buttonRestore.Left = this.groupOriginalArticle.DisplayRectangle.Width - this.buttonRestore.Width - mc_iMargin;
            this.textOriginalTitle.Width = this.groupOriginalArticle.DisplayRectangle.Width - this.textOriginalTitle.Location.X - mc_iMargin;
            this.rtbOriginalArticle.Top = this.textOriginalTitle.Bottom + mc_iMargin;
            this.rtbOriginalArticle.Left = this.groupOriginalArticle.DisplayRectangle.X + mc_iMargin;
            this.rtbOriginalArticle.Width = this.groupOriginalArticle.DisplayRectangle.Width - 2 * mc_iMargin;
            this.rtbOriginalArticle.Height = this.groupOriginalArticle.DisplayRectangle.Height - this.rtbOriginalArticle.Location.Y - mc_iMargin;
        }

        /// <summary>
        /// Save is pinned to the right edge with Blog it to its left, and the title and text box
        /// stretch as in the original group.
        /// </summary>
        private void groupRewrittenArticle__UpdateLayout()
        {
            this.buttonSave.Left = this.groupRewrittenArticle.DisplayRectangle.Width - this.buttonSave.Width - mc_iMargin;
            this.buttonBlogIt.Left = this.buttonSave.Location.X - this.buttonBlogIt.Width - mc_iMargin;

            this.textRewrittenTitle.Width = this.groupRewrittenArticle.DisplayRectangle.Width - this.textRewrittenTitle.Location.X - mc_iMargin;
            this.rtbRewrittenArticle.Top = this.textRewrittenTitle.Bottom + mc_iMargin;
            this.rtbRewrittenArticle.Left = this.groupRewrittenArticle.DisplayRectangle.X + mc_iMargin;
            this.rtbRewrittenArticle.Width = this.groupRewrittenArticle.DisplayRectangle.Width - 2 * mc_iMargin;
            this.rtbRewrittenArticle.Height = this.groupRewrittenArticle.DisplayRectangle.Height - this.rtbRewrittenArticle.Location.Y - mc_iMargin;
        }


        /// <summary>
        /// The two controls mirror each other. Setting TrackBar.Value from code does not raise
        /// Scroll, so the pair does not loop.
        /// </summary>
        private void trackbarRewrite_Scroll(object sender, EventArgs e)
        {
            this.nupRewrite.Value = this.trackbarRewrite.Value;
        }

        private void nupRewrite_ValueChanged(object sender, EventArgs e)
        {
            this.trackbarRewrite.Value = (int)this.nupRewrite.Value;
        }


        /// <summary>
        /// The rewritten pane is copied from the original pane, so every load or restore starts
        /// with an unchanged copy.
        /// </summary>
        private void RestoreOriginalArticle(string a_sTitle, string a_sBody)
        {
            this.textOriginalTitle.Text = a_sTitle;
            this.rtbOriginalArticle.Text = a_sBody;

            this.textRewrittenTitle.Text = this.textOriginalTitle.Text;
            this.rtbRewrittenArticle.Text = this.rtbOriginalArticle.Text;
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            // Passes the current original text, which throws away any edits made in the rewritten
            // pane.
            this.RestoreOriginalArticle(textOriginalTitle.Text, rtbOriginalArticle.Text);
        }


        /// <summary>
        /// Splits on single spaces, so line breaks stay inside words and runs of spaces give empty
        /// words, which are skipped. Both panes are cleared and rebuilt word by word, each word
        /// followed by one space.
        /// </summary>
        private void RewriteArticle(string a_sOriginalBody)
        {
            CThesaurus2 oThesaurus = new CThesaurus2();

            this.rtbRewrittenArticle.Clear();
            rtbOriginalArticle.Clear();

            Random oRandom = new Random(Environment.TickCount);
            int iRndNumbers = 0;
            int iReplaceCount = 0;
            int iChangeWords = 0;

            string[] srArticle = a_sOriginalBody.Split(' ');
            foreach (string sOriginalWord in srArticle)
            {
                bool bChangeWord = false;
                Color clor = Color.Red;

                if (sOriginalWord == String.Empty) continue;

                string sWordToSave = sOriginalWord;

                rtbOriginalArticle.AppendText(sOriginalWord + " ");

                // Start of the word just appended: with the text "a cat " and the word "cat", this
                // gives 6 - 3 - 1 = 2, so Find only looks at that word.
                int iFind = rtbOriginalArticle.Text.Length - sOriginalWord.Length - 1;
                if (iFind < 0) iFind = 0;

                int iLatestFind = this.rtbRewrittenArticle.Text.Length;
                int res = 0;

                if (oThesaurus.ContainsKey(sOriginalWord) == true)
                {
                // A draw from 0 to 99 is compared with the rewrite level. At 30, a draw of 29
                // replaces the word and a draw of 30 does not. At 0 no word is replaced, and at
                // 100 every thesaurus word is.
                iRndNumbers = oRandom.Next(0, 100);

                    if (iRndNumbers < (int)this.nupRewrite.Value)
                    {
                        iChangeWords++;

                        string[] srWords = oThesaurus[sOriginalWord];
                        if (srWords != null && srWords.Length > 0)
                        {
                            iRndNumbers = oRandom.Next(0, srWords.Length);
                            string sS = srWords[iRndNumbers];
                            sWordToSave = sS;
                            this.rtbRewrittenArticle.AppendText(sS + " ");
                            bChangeWord = true;

                            // Same offset rule as for the original pane, applied to the synonym
                            // just appended.
                            iLatestFind = this.rtbRewrittenArticle.Text.Length - sS.Length - 1;
                            res = this.rtbRewrittenArticle.Find(sS, iLatestFind, RichTextBoxFinds.WholeWord);
                            if (res > -1)
                            {
                                this.rtbRewrittenArticle.Select(res, sS.Length);
                                this.rtbRewrittenArticle.SelectionColor = Color.Navy; 
                                this.rtbRewrittenArticle.SelectionFont = new Font(rtbOriginalArticle.Font.FontFamily, rtbOriginalArticle.Font.Size, FontStyle.Bold);
                                // In the original pane, green marks a word that was replaced and
                                // red marks a thesaurus word that was kept.
                                clor = Color.Green;
                            }
                        }
                    }

                    res = rtbOriginalArticle.Find(sOriginalWord, iFind, RichTextBoxFinds.WholeWord);
                    if (res > -1)
                    {
                        this.rtbOriginalArticle.Select(res, sOriginalWord.Length);
                        this.rtbOriginalArticle.SelectionColor = clor;
                        this.rtbOriginalArticle.SelectionFont = new Font(rtbOriginalArticle.Font.FontFamily, rtbOriginalArticle.Font.Size, FontStyle.Bold);
                    }

                    iReplaceCount++;
                }

                // Words not in the thesaurus, not drawn, or with no synonyms are copied unchanged.
                if (bChangeWord == false) rtbRewrittenArticle.AppendText(sWordToSave + " ");
            }
        }

        private void buttonRewrite_Click(object sender, EventArgs e)
        {
            // Rewriting starts again from the current original words, so each click makes a fresh
            // random choice.
            this.RewriteArticle(this.rtbOriginalArticle.Text);
        }


        /// <summary>
        /// CancelAsync only asks the workers to stop. The form closes in the finally block whether
        /// or not those requests throw.
        /// </summary>
        private void tsbuttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.bgWorker_ArticleList.IsBusy == true) this.bgWorker_ArticleList.CancelAsync();
                if (this.bgWorker_GetArticle.IsBusy == true) this.bgWorker_GetArticle.CancelAsync();
            }
            catch (Exception objException)
            {
                CExceptionsDrain.OnException(objException);
            }
            finally
            {
                this.Close();
            }
        }


        private void tsbuttonEnterContent_Click(object sender, EventArgs e)
        {
            // The dialog is modal. A non-null article is loaded as it stands, without the
            // HTML-to-text step that fetched articles go through.
            formContentInsert oFormContentInsert = new formContentInsert();
            oFormContentInsert.ShowDialog();
            CArticle oArticle = oFormContentInsert.oArticle;
            if (oArticle != null) this.RestoreOriginalArticle(oArticle.sTitle, oArticle.sBody);
            oFormContentInsert.Close();
        }


        private void tsbuttonSearch_ButtonClick(object sender, EventArgs e)
        {
            // Ignored while an article fetch is running. The list is reset and the controls are
            // turned off before the worker starts.
            if (this.bgWorker_GetArticle.IsBusy == true) return;

            this.EnableControls(false);
            this.Reset();
            this.bgWorker_ArticleList.RunWorkerAsync(this.tstextKeyword.Text);
        }


        /// <summary>
        /// The Close button is not included, so it stays usable during a search.
        /// </summary>
        private void EnableControls(bool a_bEnable)
        {
            this.tsbuttonEnterContent.Enabled = a_bEnable;
            this.tsbuttonSearch.Enabled = a_bEnable;
            this.tstextKeyword.Enabled = a_bEnable;

            this.groupArticles.Enabled = a_bEnable;
            this.groupOriginalArticle.Enabled = a_bEnable;
            this.groupRewrittenArticle.Enabled = a_bEnable;
        }


        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.FileName = string.Empty;
            this.saveFileDialog1.Filter = "txt files (*.txt)|*.txt|HTM files (*.htm)|*.htm|HTML files (*.htm)|*.htm";

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (this.saveFileDialog1.FileName != string.Empty)
                {
                    string sFileName = this.saveFileDialog1.FileName;
                    string sFileContent = string.Empty;

                    // FilterIndex counts from 1: the first filter writes the title, two newlines
                    // and the body as plain text, and the two HTML filters both go through
                    // sBuildHtmlArticle.
                    switch (this.saveFileDialog1.FilterIndex)
                    {
                        case 1:
                            sFileContent = this.textRewrittenTitle.Text + "\n\n" + this.rtbRewrittenArticle.Text;
                            break;
                        default:
                            sFileContent = this.sBuildHtmlArticle(new CArticle(this.textRewrittenTitle.Text, this.rtbRewrittenArticle.Text));
                            break;
                    }

                    System.IO.File.WriteAllText(sFileName, sFileContent);
                }
            }
        }
    }
}
