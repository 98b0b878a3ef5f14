/*
 * Runs a keyword research window: a seed keyword is expanded into related keywords on a background
 * worker, the keywords are listed with their search counts, and a bids plugin then fills CPC,
 * clicks-per-day and cost-per-day ranges into the same rows, matched by keyword text. Clicking a
 * row fetches search ads for that keyword on a second worker and renders them as HTML in the
 * embedded browser. m_oAdWordsKeywords is the shared list: the parser or the import dialog fills
 * it, the bids plugin reads it, and Save exports it. The order is fixed: the search click clears
 * state, the keyword worker parses, its completion shows the rows, and only then does the bids
 * worker start.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.IO;
using System.Text;
using libSystem.Utils.Keywords2;

namespace TalneBex
{
    /// <summary>
    /// Each background worker hands results back to controls either through Invoke with the private
    /// delegates or through RunWorkerCompleted.
    /// </summary>
    public class formKeywordResearch : Form
    {
        private System.Windows.Forms.Label labelKeyword;
        private System.Windows.Forms.ListView listKeywords;
        private System.Windows.Forms.ColumnHeader colSearches;
        private System.Windows.Forms.ColumnHeader colKeyword;
        private System.Windows.Forms.ColumnHeader colAverageCPC;
        private System.Windows.Forms.ColumnHeader colDailyClicks;
        private System.Windows.Forms.ColumnHeader colDailyCost;
        private System.Windows.Forms.Label labelKeywordsDatabase;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label labelKeywordFound;
        private System.Windows.Forms.Label labelAdsFound;
        /// <summary>
        /// Runs the ad lookup for the clicked row; its DoWork and RunWorkerCompleted handlers are
        /// wired in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorker_GetAdWords;
        private System.Windows.Forms.TextBox textKeyword;
        private System.Windows.Forms.Button buttonSearchKeyword;
        /// <summary>
        /// Runs the keyword parse; its completion handler starts the bids step.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorker_GetKeywords;
        /// <summary>
        /// Only DoWork is wired. It just calls AdWordsRequest_Begin, which immediately marshals
        /// back to the UI thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorker_GetBids;
        /// <summary>
        /// Enabled by Show(string); it fires once, focuses the form, then disables itself.
        /// </summary>
        private System.Windows.Forms.Timer timerFocus;
        private System.Windows.Forms.Panel panelAdWords;
        private System.Windows.Forms.WebBrowser wbAdWords;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbutton_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton tsbutton_Close;
        private System.Windows.Forms.ToolStripButton tsbutton_EnterKeywords;
        private System.Windows.Forms.ToolStripButton tsbutton_ClearKeywords;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Delegate types used with Invoke, so each handler can re-enter itself on the UI thread
        /// when called from a worker.
        /// </summary>
        private delegate void delegate_AdWordsRequest_Begin();
        private delegate void delegate_AdWordsRequest_Complete(CAdWordsBidsPlugin a_oAdWordsBidsPlugin);
        private delegate void delegate_CollectKeywords_Completed(CAdWordsKeywordList a_oKeywords);
        private delegate void delegate_bgWorker_GetAdWords__AdsFound(int a_iAdsFound);

        /// <summary>
        /// Reset on every AdWordsRequest_Begin and set by the first AdWordsRequest_Complete, so
        /// only one set of bid results is applied per request.
        /// </summary>
        private bool m_bIsAdwordsTrafficEstimateCompleted = false;
        /// <summary>
        /// Holds the last parser created; CollectKeywords_Completed casts it to read the daily
        /// queries left.
        /// </summary>
        private libSystem.Utils.Keywords2.CKeywordsWithParser m_oKeywordParser = null;
        
        public formKeywordResearch()
        {
            InitializeComponent();
            // Turns off the cross-thread control check, so worker code such as
            // bgWorker_GetKeywords_DoWork can read textKeyword.Text directly without an exception
            // under the debugger.
            CheckForIllegalCrossThreadCalls = false;
            // m_iSortColumnIndex is already 1 here because field initializers run before the
            // constructor body, so the list starts sorted numerically by Searches.
            listKeywords.ListViewItemSorter = new listKeywords_NumberComparer(m_iSortColumnIndex); //<-- Sort by Search volume
            listKeywords.Sorting = SortOrder.Descending;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout; every event handler in this class is attached here, and a handler
        /// not hooked here never fires.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formKeywordResearch));
            this.labelKeyword = new System.Windows.Forms.Label();
            this.listKeywords = new System.Windows.Forms.ListView();
            this.colKeyword = new System.Windows.Forms.ColumnHeader();
            this.colSearches = new System.Windows.Forms.ColumnHeader();
            this.colAverageCPC = new System.Windows.Forms.ColumnHeader();
            this.colDailyClicks = new System.Windows.Forms.ColumnHeader();
            this.colDailyCost = new System.Windows.Forms.ColumnHeader();
            this.labelKeywordsDatabase = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.labelKeywordFound = new System.Windows.Forms.Label();
            this.labelAdsFound = new System.Windows.Forms.Label();
            this.bgWorker_GetAdWords = new System.ComponentModel.BackgroundWorker();
            this.textKeyword = new System.Windows.Forms.TextBox();
            this.buttonSearchKeyword = new System.Windows.Forms.Button();
            this.bgWorker_GetKeywords = new System.ComponentModel.BackgroundWorker();
            this.bgWorker_GetBids = new System.ComponentModel.BackgroundWorker();
            this.timerFocus = new System.Windows.Forms.Timer(this.components);
            this.panelAdWords = new System.Windows.Forms.Panel();
            this.wbAdWords = new System.Windows.Forms.WebBrowser();
            this.labelStatus = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbutton_Close = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsbutton_ClearKeywords = new System.Windows.Forms.ToolStripButton();
            this.tsbutton_Save = new System.Windows.Forms.ToolStripButton();
            this.tsbutton_EnterKeywords = new System.Windows.Forms.ToolStripButton();
            this.panelAdWords.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelKeyword
            // 
            this.labelKeyword.AutoSize = true;
            this.labelKeyword.Location = new System.Drawing.Point(10, 40);
            this.labelKeyword.Name = "labelKeyword";
            this.labelKeyword.Size = new System.Drawing.Size(51, 13);
            this.labelKeyword.TabIndex = 1;
            this.labelKeyword.Text = "Keyword:";
            // 
            // listKeywords
            // 
            this.listKeywords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colKeyword,
            this.colSearches,
            this.colAverageCPC,
            this.colDailyClicks,
            this.colDailyCost});
            this.listKeywords.FullRowSelect = true;
            this.listKeywords.GridLines = true;
            this.listKeywords.Location = new System.Drawing.Point(10, 94);
            this.listKeywords.Name = "listKeywords";
            this.listKeywords.Size = new System.Drawing.Size(580, 476);
            this.listKeywords.TabIndex = 7;
            this.listKeywords.UseCompatibleStateImageBehavior = false;
            this.listKeywords.View = System.Windows.Forms.View.Details;
            this.listKeywords.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listKeywords_ColumnClick);
            this.listKeywords.Click += new System.EventHandler(this.listKeywords_Click);
            // 
            // colKeyword
            // 
            this.colKeyword.Text = "Keyword";
            this.colKeyword.Width = 209;
            // 
            // colSearches
            // 
            this.colSearches.Text = "Searches";
            // 
            // colAverageCPC
            // 
            this.colAverageCPC.Text = "Average CPC";
            this.colAverageCPC.Width = 85;
            // 
            // colDailyClicks
            // 
            this.colDailyClicks.Text = "Clicks / Day";
            this.colDailyClicks.Width = 99;
            // 
            // colDailyCost
            // 
            this.colDailyCost.Text = "Cost / Day";
            this.colDailyCost.Width = 87;
            // 
            // labelKeywordsDatabase
            // 
            this.labelKeywordsDatabase.AutoSize = true;
            this.labelKeywordsDatabase.Location = new System.Drawing.Point(10, 65);
            this.labelKeywordsDatabase.Name = "labelKeywordsDatabase";
            this.labelKeywordsDatabase.Size = new System.Drawing.Size(98, 13);
            this.labelKeywordsDatabase.TabIndex = 9;
            this.labelKeywordsDatabase.Text = "Keyword database:";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(713, 584);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(794, 584);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelKeywordFound
            // 
            this.labelKeywordFound.AutoSize = true;
            this.labelKeywordFound.Location = new System.Drawing.Point(354, 40);
            this.labelKeywordFound.Name = "labelKeywordFound";
            this.labelKeywordFound.Size = new System.Drawing.Size(86, 13);
            this.labelKeywordFound.TabIndex = 12;
            this.labelKeywordFound.Text = "Keywords found:";
            // 
            // labelAdsFound
            // 
            this.labelAdsFound.AutoSize = true;
            this.labelAdsFound.Location = new System.Drawing.Point(597, 40);
            this.labelAdsFound.Name = "labelAdsFound";
            this.labelAdsFound.Size = new System.Drawing.Size(101, 13);
            this.labelAdsFound.TabIndex = 14;
            this.labelAdsFound.Text = "AdWords ads found";
            // 
            // bgWorker_GetAdWords
            // 
            this.bgWorker_GetAdWords.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_GetAdWords_DoWork);
            this.bgWorker_GetAdWords.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_GetAdWords_RunWorkerCompleted);
            // 
            // textKeyword
            // 
            this.textKeyword.Location = new System.Drawing.Point(67, 37);
            this.textKeyword.Name = "textKeyword";
            this.textKeyword.Size = new System.Drawing.Size(115, 20);
            this.textKeyword.TabIndex = 15;
            this.textKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textKeyword_KeyPress);
            // 
            // buttonSearchKeyword
            // 
            this.buttonSearchKeyword.Location = new System.Drawing.Point(188, 34);
            this.buttonSearchKeyword.Name = "buttonSearchKeyword";
            this.buttonSearchKeyword.Size = new System.Drawing.Size(75, 23);
            this.buttonSearchKeyword.TabIndex = 16;
            this.buttonSearchKeyword.Text = "Search";
            this.buttonSearchKeyword.UseVisualStyleBackColor = true;
            this.buttonSearchKeyword.Click += new System.EventHandler(this.buttonSearchKeyword_Click);
            // 
            // bgWorker_GetKeywords
            // 
            this.bgWorker_GetKeywords.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_GetKeywords_DoWork);
            this.bgWorker_GetKeywords.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_GetKeywords_RunWorkerCompleted);
            // 
            // bgWorker_GetBids
            // 
            this.bgWorker_GetBids.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_GetBids_DoWork);
            // 
            // timerFocus
            // 
            this.timerFocus.Tick += new System.EventHandler(this.timerFocus_Tick);
            // 
            // panelAdWords
            // 
            this.panelAdWords.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAdWords.Controls.Add(this.wbAdWords);
            this.panelAdWords.Location = new System.Drawing.Point(596, 65);
            this.panelAdWords.Name = "panelAdWords";
            this.panelAdWords.Size = new System.Drawing.Size(273, 508);
            this.panelAdWords.TabIndex = 17;
            // 
            // wbAdWords
            // 
            this.wbAdWords.IsWebBrowserContextMenuEnabled = false;
            this.wbAdWords.Location = new System.Drawing.Point(2, -2);
            this.wbAdWords.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAdWords.Name = "wbAdWords";
            this.wbAdWords.Size = new System.Drawing.Size(269, 508);
            this.wbAdWords.TabIndex = 14;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelStatus.ForeColor = System.Drawing.Color.Red;
            this.labelStatus.Location = new System.Drawing.Point(10, 589);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(47, 13);
            this.labelStatus.TabIndex = 18;
            this.labelStatus.Text = "Status:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbutton_Close,
            this.toolStripSeparator,
            this.tsbutton_ClearKeywords,
            this.tsbutton_Save,
            this.tsbutton_EnterKeywords});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(883, 25);
            this.toolStrip1.TabIndex = 22;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbutton_Close
            // 
            this.tsbutton_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbutton_Close.Image = global::TalneBex.Icons.Exit;
            this.tsbutton_Close.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutton_Close.Name = "tsbutton_Close";
            this.tsbutton_Close.Size = new System.Drawing.Size(23, 22);
            this.tsbutton_Close.Text = "toolStripButton1";
            this.tsbutton_Close.Click += new System.EventHandler(this.tsbutton_Close_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbutton_ClearKeywords
            // 
            this.tsbutton_ClearKeywords.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbutton_ClearKeywords.Image = ((System.Drawing.Image)(resources.GetObject("tsbutton_ClearKeywords.Image")));
            this.tsbutton_ClearKeywords.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutton_ClearKeywords.Name = "tsbutton_ClearKeywords";
            this.tsbutton_ClearKeywords.Size = new System.Drawing.Size(23, 22);
            this.tsbutton_ClearKeywords.Text = "&New";
            this.tsbutton_ClearKeywords.Click += new System.EventHandler(this.tsbutton_ClearKeywords_Click);
            // 
            // tsbutton_Save
            // 
            this.tsbutton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbutton_Save.Image = ((System.Drawing.Image)(resources.GetObject("tsbutton_Save.Image")));
            this.tsbutton_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutton_Save.Name = "tsbutton_Save";
            this.tsbutton_Save.Size = new System.Drawing.Size(23, 22);
            this.tsbutton_Save.Text = "&Save";
            this.tsbutton_Save.Click += new System.EventHandler(this.tsbutton_Save_Click);
            // 
            // tsbutton_EnterKeywords
            // 
            this.tsbutton_EnterKeywords.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbutton_EnterKeywords.Image = global::TalneBex.Icons.KeywordsImport;
            this.tsbutton_EnterKeywords.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutton_EnterKeywords.Name = "tsbutton_EnterKeywords";
            this.tsbutton_EnterKeywords.Size = new System.Drawing.Size(23, 22);
            this.tsbutton_EnterKeywords.Text = "Import Keywords";
            this.tsbutton_EnterKeywords.Click += new System.EventHandler(this.tsbutton_EnterKeywords_Click);
            // 
            // formKeywordResearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 617);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panelAdWords);
            this.Controls.Add(this.buttonSearchKeyword);
            this.Controls.Add(this.textKeyword);
            this.Controls.Add(this.labelAdsFound);
            this.Controls.Add(this.labelKeywordFound);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelKeywordsDatabase);
            this.Controls.Add(this.listKeywords);
            this.Controls.Add(this.labelKeyword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "formKeywordResearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Keywords Research with Adwords Bid & Traffic Estimator";
            this.panelAdWords.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the form modelessly and then runs a search for the given keyword. PerformClick
        /// calls buttonSearchKeyword_Click synchronously, so an empty or whitespace keyword only
        /// clears the form.
        /// </summary>
        public void Show(string a_sKeyword)
        {
            Show();

            timerFocus.Enabled = true;

            // pass passed keyword to form textbox
            textKeyword.Text = a_sKeyword;
            // Request keywords
            buttonSearchKeyword.PerformClick() ;
        }

        /// <summary>
        /// Returns early if a parse is still running, because RunWorkerAsync on a busy worker
        /// throws InvalidOperationException.
        /// </summary>
        private void RequestKeywords()
        {
            if (bgWorker_GetKeywords.IsBusy)
                return;

            labelStatus.Text = "Status: Getting keywords...";
            bgWorker_GetKeywords.RunWorkerAsync() ;
        }

        /// <summary>
        /// Builds a CKeywordsWordTrackerFree parser and repeats the parse through captcha prompts,
        /// exactly like RequestKeywords_WordtrackerFree.
        /// </summary>
        private void RequestKeywords_AdWords(string a_sKeyword)
        {
            m_oKeywordParser = new libSystem.Utils.Keywords2.CKeywordsWordTrackerFree(a_sKeyword);
            libSystem.Utils.Keywords2.CKeywordsWordTrackerFree wordtracker_obj = (libSystem.Utils.Keywords2.CKeywordsWordTrackerFree)m_oKeywordParser;

            // A negative iParse result means failure; the loop below retries only while the parser
            // reports a captcha request.
            int N_Result = m_oKeywordParser.iParse();

            while (N_Result < 0 && wordtracker_obj.bIsCaptchaRequested)
            {
                formWordtrackerCaptcha f = new formWordtrackerCaptcha();
                // The dialog must be shown on the UI thread. Invoke blocks this worker until the
                // dialog returns, so sCaptchaText and bCancel are read only after the user has
                // answered.
                Invoke(new MethodInvoker(delegate { f.ShowDialog(wordtracker_obj.sCaptchaImageUrl); }));
                wordtracker_obj.sCaptchaPassword = f.sCaptchaText;
                bool b_Cancelled = f.bCancel;
                Invoke(new MethodInvoker(f.Close));
                // Cancelling leaves N_Result negative, so the keyword list is not replaced.
                if (b_Cancelled)
                    break;
                N_Result = m_oKeywordParser.iParse();
            }

            // The parser itself becomes the keyword list only on a non-negative result; on failure
            // the empty list from Clear stays.
            if (N_Result >= 0)
                m_oAdWordsKeywords.oKeywordList = m_oKeywordParser;
        }

        // Executed by bgWorker thread, started from buttonSearchKeyword_Click
        // thus not in a gui STA (single threaded apartment) thread
        private void RequestKeywords_WordtrackerFree(string a_sKeyword)
        {
            m_oKeywordParser = new libSystem.Utils.Keywords2.CKeywordsWordTrackerFree(a_sKeyword);
            libSystem.Utils.Keywords2.CKeywordsWordTrackerFree wordtracker_obj = (libSystem.Utils.Keywords2.CKeywordsWordTrackerFree)m_oKeywordParser;

            int N_Result = m_oKeywordParser.iParse();

            // Each pass shows a fresh captcha dialog, passes the typed text to the parser and
            // parses again, until the parse succeeds, no captcha is requested or the user cancels.
            while (N_Result < 0 && wordtracker_obj.bIsCaptchaRequested)
            {
                formWordtrackerCaptcha f = new formWordtrackerCaptcha();
                Invoke(new MethodInvoker(delegate { f.ShowDialog(wordtracker_obj.sCaptchaImageUrl); }));
                wordtracker_obj.sCaptchaPassword = f.sCaptchaText;
                bool b_Cancelled = f.bCancel;
                Invoke(new MethodInvoker(f.Close));
                if (b_Cancelled)
                    break;
                N_Result = m_oKeywordParser.iParse();
            }

            if (N_Result >= 0)
                m_oAdWordsKeywords.oKeywordList = m_oKeywordParser;
        }

        // Executed by bgWorker thread, started from buttonSearchKeyword_Click
        // thus not in a gui STA (single threaded apartment) thread
        private void RequestKeywords_WordtrackerFull(string a_sKeyword)
        {
            m_oKeywordParser = new libSystem.Utils.Keywords2.CKeywordsWordTracker(a_sKeyword);
            libSystem.Utils.Keywords2.CKeywordsWordTracker wordtracker_obj = (libSystem.Utils.Keywords2.CKeywordsWordTracker)m_oKeywordParser;

            // Credentials come from CKeywordSettings before the single parse; this path has no
            // captcha retry.
            wordtracker_obj.sUsername = CKeywordSettings.sWordtrackerUsername;
            wordtracker_obj.sPassword = CKeywordSettings.sWordtrackerPassword;

            if (m_oKeywordParser.iParse() >= 0)
                m_oAdWordsKeywords.oKeywordList = m_oKeywordParser;
        }

        /// <summary>
        /// Show keywords, this is called from bgWorker thread.
        /// Since we need to manipulate a text box and listview, a
        /// delegate function and it's corresponding asynchronous function is used
        /// </summary>
        private void CollectKeywords_Completed( CAdWordsKeywordList a_oKeywords )
        {
            // When called from RunWorkerCompleted or the import button it is normally already on
            // the UI thread, and the else branch runs directly.
            if (InvokeRequired)
                Invoke(new delegate_CollectKeywords_Completed(CollectKeywords_Completed),
                        new object[] { a_oKeywords });
            else
            {
                if (m_oKeywordParser != null )
                {
                    // Appends to the label text; buttonSearchKeyword_Click resets the label at the
                    // start of each search, so the suffix does not pile up across searches.
                    if (CKeywordSettings.sCurrentKeywordEngine == "WordTracker Full")
                        labelKeywordsDatabase.Text += " (Daily queries left: " +
                                                        ((libSystem.Utils.Keywords2.CKeywordsWordTracker)m_oKeywordParser).iQueriesLeft + ")" ;
                } 


                labelKeywordFound.Text = "Keywords found: " + a_oKeywords.Count;
                labelStatus.Text = "Status: Processing keywords...";
                // Rows are appended, not replaced; Clear must run first to avoid duplicates.
                PopulateKeywords(a_oKeywords);
            }
        }

        /// <summary>
        /// Adds one row per keyword with five cells: keyword, searches and three empty cells.
        /// </summary>
        private void PopulateKeywords( CAdWordsKeywordList a_oKeywords )
        {
            for ( int i = 0 ; i < a_oKeywords.Count ; i++ )
            {
                ListViewItem listItem = new ListViewItem();
                // The row Name is the lookup key that AdWordsRequest_Complete uses with
                // ContainsKey and IndexOfKey; if the same keyword appears twice, only the first
                // row is found.
                listItem.Name = a_oKeywords[i].oKeyword.sKeyword;
                listItem.Text = a_oKeywords[i].oKeyword.sKeyword;

                listItem.SubItems.Add(a_oKeywords[i].oKeyword.iSearches.ToString()) ; // Searches
                // The empty cells reserve SubItems[2] to [4], so the bid code can write them by
                // index without adding cells.
                listItem.SubItems.Add("") ; // Estimated CPC
                listItem.SubItems.Add("") ; // Daily clicks
                listItem.SubItems.Add("") ; // Daily costs

                listKeywords.Items.Add(listItem);
            }

            // Re-applies the sort with the current ListViewItemSorter after the bulk add.
            listKeywords.Sorting = SortOrder.Descending;
        }

        /// <summary>
        /// Called on the bids worker thread, so it marshals to the UI thread. There it creates the
        /// plugin over the current m_oAdWordsKeywords with AdWordsRequest_Complete as its callback.
        /// The flag is cleared before RunAsync so that the callback is not ignored.
        /// </summary>
        private void AdWordsRequest_Begin()
        {
            if ( InvokeRequired )
                Invoke ( new delegate_AdWordsRequest_Begin ( AdWordsRequest_Begin ) ) ;
            else
            {
                labelStatus.Text = "Status: Getting bids..." ;
                CAdWordsBidsPlugin oPlugin = new CAdWordsBidsPlugin ( m_oAdWordsKeywords, new callbackAdWordsBidsPlugin ( AdWordsRequest_Complete ) ) ;
                m_bIsAdwordsTrafficEstimateCompleted = false ;
                oPlugin.RunAsync () ;
            }
        }

        /// <summary>
        /// Applies bid ranges to the rows. Any callback after the first one for the same request
        /// returns at the flag check.
        /// </summary>
        private void AdWordsRequest_Complete ( CAdWordsBidsPlugin a_oAdWordsBidsPlugin )
        {
            if ( InvokeRequired )
                Invoke ( new delegate_AdWordsRequest_Complete ( AdWordsRequest_Complete ), 
                    new object[] { a_oAdWordsBidsPlugin } ) ;
            else
            {
                if ( m_bIsAdwordsTrafficEstimateCompleted )
                    return ;

                m_bIsAdwordsTrafficEstimateCompleted = true ;

                labelStatus.Text = "Status: Processing bids..." ;
                for ( int i = 0 ; i < a_oAdWordsBidsPlugin.oKeywords.Count ; i++ )
                {
                    CAdWordsKeyword oKeyword = a_oAdWordsBidsPlugin.oKeywords[i] ;
                    if ( listKeywords.Items.ContainsKey ( oKeyword.oKeyword.sKeyword ) )
                    {
                        int n_Index = listKeywords.Items.IndexOfKey ( oKeyword.oKeyword.sKeyword ) ;
                        ListViewItem oListItem = listKeywords.Items [ n_Index ] ;
                        // Keywords with no positive minimum CPC keep blank cells. For example,
                        // fMinCPC 0.5 and fMaxCPC 1.25 display as "$0.5 - $1.25" under a culture
                        // that uses '.' as the decimal separator.
                        if ( oKeyword.fMinCPC > 0 )
                        {
                            oListItem.SubItems[2].Text = "$" + oKeyword.fMinCPC.ToString() + " - $" + oKeyword.fMaxCPC.ToString() ;
                            oListItem.SubItems[3].Text = oKeyword.iMinClicksPerDay.ToString() + " - " + oKeyword.iMaxClicksPerDay.ToString() ;
                            oListItem.SubItems[4].Text = "$" + oKeyword.fMinCostPerDay.ToString() + " - $" + oKeyword.fMaxCostPerDay.ToString() ;
                        }
                    }
                }

                // Re-sorts because the range columns have just changed.
                listKeywords__Sort();

                labelStatus.Text = "Status: Completed." ;

                // Re-enables the buttons that buttonSearchKeyword_Click disabled, ending the
                // search cycle.
                buttonSave.Enabled = true ;
                buttonSearchKeyword.Enabled = true ;

            }
        }

        /// <summary>
        /// Picks a comparer by column: 0 compares text, 1 compares numbers, and 2 to 4 compare the
        /// "min - max" range text. Assigning ListViewItemSorter makes the ListView sort
        /// immediately.
        /// </summary>
        private void listKeywords__Sort()
        {
            switch ( m_iSortColumnIndex )
            {
                case 0:
                    listKeywords.ListViewItemSorter = new listKeywords_StringComparer( m_iSortColumnIndex ) ;
                    break;
                    
                case 1:
                    listKeywords.ListViewItemSorter = new listKeywords_NumberComparer(m_iSortColumnIndex);
                    break;

                default:
                    listKeywords.ListViewItemSorter = new listKeywords_NumericRangeComparer( m_iSortColumnIndex );
                    break;
            }
        }
        #endregion

        /// <summary>
        /// CancelAsync only requests cancellation. Any exception from these requests goes to
        /// CExceptionsDrain, and the finally block still closes the form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (bgWorker_GetKeywords.IsBusy)
                    bgWorker_GetKeywords.CancelAsync();
                if (bgWorker_GetAdWords.IsBusy)
                    bgWorker_GetAdWords.CancelAsync();
            }
            catch (Exception exp)
            {
                libSystem.CExceptionsDrain.OnException(exp);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Exports m_oAdWordsKeywords, not the ListView, so rows follow list order rather than
        /// display order. Keywords without bids export as zeros. Each line has eight fields to
        /// match the header, for example "shoes,1200,$0.5,$1.25,3,7,$1.5,$8.75".
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            StringBuilder oText = new StringBuilder();
            oText.Append("Keywords, Searches, Min CPC, Max CPC, Min daily clicks, Max daily clicks, Min Daily cost, Max daily cost\r\n");
            CAdWordsKeyword oKeyword = null ;
            for ( int i = 0 ; i < m_oAdWordsKeywords.Count ; i++ )
            {
                oKeyword = m_oAdWordsKeywords[i];
                oText.Append(oKeyword.oKeyword.sKeyword) ;
                oText.Append(',' + oKeyword.oKeyword.iSearches.ToString()) ;
                oText.Append( ",$" + oKeyword.fMinCPC.ToString()) ;
                oText.Append( ",$" + oKeyword.fMaxCPC.ToString()) ;
                oText.Append(',' + oKeyword.iMinClicksPerDay.ToString()) ;
                oText.Append(',' + oKeyword.iMaxClicksPerDay.ToString()) ;
                oText.Append( ",$" + oKeyword.fMinCostPerDay.ToString()) ;
                oText.Append( ",$" + oKeyword.fMaxCostPerDay.ToString()) ;
                oText.Append("\r\n");
            }

            saveFileDialog1.Filter = "Text files (*.txt)|*.txt|CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            // Saving happens only when the user confirms the dialog with a non-empty file name.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != string.Empty )
            {
                string sFilename = saveFileDialog1.FileName;
                File.WriteAllText(sFilename, oText.ToString());                
            }
        }
        #region Adword
        /// <summary>
        /// Starts an ad lookup for the first selected row. The click is ignored while a lookup is
        /// running. With no selection, indexing throws and the catch passes the exception to
        /// CExceptionsDrain.
        /// </summary>
        private void listKeywords_Click ( object sender, EventArgs e )
        {
            try
            {
                if (bgWorker_GetAdWords.IsBusy)
                    return;

                bgWorker_GetAdWords.RunWorkerAsync(listKeywords.SelectedItems[0].Text);
            }
            catch (Exception exp)
            {
                libSystem.CExceptionsDrain.OnException(exp);
            }
        }

        /// <summary>
        /// Renders one ad as four table rows. The first cell holds the 1-based position and spans
        /// all four rows. Title, description and displayed URL are HTML-encoded, and the link
        /// target is first filtered by sAdLinkUrl and then encoded.
        /// </summary>
        private string sBuildAdHtmlRow(int a_iPosition, libSystem.CAdwordsItem a_oAd)
        {
            StringBuilder oHtml = new StringBuilder();
            oHtml.Append("<tr><td style='vertical-align:top;font-size:10pt;font-weight:bold;' rowspan=4>" + a_iPosition.ToString() + "&nbsp;</td><td style='color:blue;'>" + System.Net.WebUtility.HtmlEncode(a_oAd.sTitle) + "</td></tr>");
            oHtml.Append("<tr><td style='color:black;'>" + System.Net.WebUtility.HtmlEncode(a_oAd.sDescription) + "</td></tr>");
            oHtml.Append("<tr><td><a style='color:green;' target='_blank' href='" + System.Net.WebUtility.HtmlEncode(sAdLinkUrl(a_oAd.sDestinationUrl)) + "'>" + System.Net.WebUtility.HtmlEncode(a_oAd.sDisplayedUrl) + "</a></td></tr>");
            oHtml.Append("<tr><td style='height:10px;'></td></tr>");
            return oHtml.ToString() ;
        }

        private static string sAdLinkUrl(string a_sUrl)
        {
            if (string.IsNullOrEmpty(a_sUrl))
                return a_sUrl;
            Uri oUri;
            if (Uri.TryCreate(a_sUrl, UriKind.Absolute, out oUri) &&
                (oUri.Scheme == Uri.UriSchemeHttp || oUri.Scheme == Uri.UriSchemeHttps))
                return a_sUrl;
            if (a_sUrl.StartsWith("/"))
                return a_sUrl;
            return "#";
        }

        /// <summary>
        /// Builds the search request for the keyword, downloads the page and extracts the ads. It
        /// then writes the resulting table into the browser through Invoke, because the WebBrowser
        /// must be set on the UI thread, and returns the ad count as e.Result.
        /// </summary>
        private void bgWorker_GetAdWords_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string sKeyword = (string)e.Argument;
                string requestUrl = libSystem.CGoogleUtils.sWebSearchRequest(sKeyword);

                string sHTML = libSystem.csHttp.GetDocumentFromUrl(requestUrl);
                ArrayList oAlAds = libSystem.CGoogleUtils.oaAdwordsAllItems(sHTML);
                StringBuilder oHtml = new StringBuilder();
                oHtml.Append("<html><head></head><body><div style='text-align:center;'>");
                oHtml.Append("<table style='width:150px;font-family:arial;font-size:8pt;text-align:left;'>");
                // Pre-increment makes positions start at 1, so three ads are numbered 1, 2 and 3.
                Int32 iPosition = 0;
                for (Int32 iItem = 0; iItem < oAlAds.Count; iItem++)
                {
                    libSystem.CAdwordsItem oItem = (libSystem.CAdwordsItem)oAlAds[iItem];
                    oHtml.Append(sBuildAdHtmlRow(++iPosition, oItem));
                }

                oHtml.Append("</table>");
                oHtml.Append("</div></body></html>");
                string sDocument = oHtml.ToString();
                Invoke(new MethodInvoker(delegate { wbAdWords.DocumentText = sDocument; }));
                e.Result = oAlAds.Count;

            }
            catch (Exception oException)
            {
                // After an exception e.Result stays null.
                libSystem.CExceptionsDrain.OnException(oException);
            }

        }

        /// <summary>
        /// Unboxing a null Result from a failed lookup throws here; the catch sends the exception
        /// to CExceptionsDrain and the ads label keeps its previous text.
        /// </summary>
        private void bgWorker_GetAdWords_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                int iAdsFound = (int)e.Result;
                bgWorker_GetAdWords__AdsFound(iAdsFound);
            }
            catch (Exception oException)
            {
                libSystem.CExceptionsDrain.OnException(oException);
            }
        }

        /// <summary>
        /// Marshals to the UI thread if needed before writing the ad count into the label.
        /// </summary>
        private void bgWorker_GetAdWords__AdsFound(int a_iAdsFound)
        {
            if (InvokeRequired)
                Invoke(new delegate_bgWorker_GetAdWords__AdsFound(bgWorker_GetAdWords__AdsFound), new Object[] { a_iAdsFound });
            else
                labelAdsFound.Text = "AdWords ads found: " + a_iAdsFound.ToString();
        }
        #endregion

        /// <summary>
        /// Replacing m_oAdWordsKeywords with a new empty list means later parse, bids and save
        /// steps never see the old keywords. The count labels are not reset here.
        /// </summary>
        private void Clear()
        {
            wbAdWords.DocumentText = "";  // clear
            listKeywords.Items.Clear();
            m_oAdWordsKeywords = new CAdWordsKeywordList();  
        }

        /// <summary>
        /// Also reached through Show(string) and the Enter key in textKeyword.
        /// </summary>
        private void buttonSearchKeyword_Click(object sender, EventArgs e)
        {
            Clear();

            labelKeywordsDatabase.Text = "Keyword database: " + CKeywordSettings.sCurrentKeywordEngine;
            // Only a non-blank keyword starts a search. The buttons stay disabled until
            // AdWordsRequest_Complete re-enables them.
            if (textKeyword.Text.Trim() != string.Empty)
            {
                buttonSave.Enabled = false;
                buttonSearchKeyword.Enabled = false;
                RequestKeywords();
            }
        }

        /// <summary>
        /// Any engine setting other than "WordTracker Full" uses the free parser. Exceptions are
        /// passed to CExceptionsDrain, so RunWorkerCompleted still runs and the bids step starts on
        /// whatever list exists.
        /// </summary>
        private void bgWorker_GetKeywords_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string sKeyword = textKeyword.Text.Trim();
                switch (CKeywordSettings.sCurrentKeywordEngine)
                {
                    case "WordTracker Full":
                        RequestKeywords_WordtrackerFull(sKeyword);
                        break;
                    default:
                        RequestKeywords_WordtrackerFree(sKeyword);
                        break;
                }
            }
            catch (Exception oException)
            {
                libSystem.CExceptionsDrain.OnException(oException);
            }
        }

        /// <summary>
        /// Runs on the UI thread after the parse. It shows the keywords first and then starts the
        /// bids, so the rows exist before bid results look them up by key.
        /// </summary>
        private void bgWorker_GetKeywords_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_oAdWordsKeywords != null)
            {
                CollectKeywords_Completed(m_oAdWordsKeywords);
                GetAdWordsBids();
            }
        }

        /// <summary>
        /// RunWorkerAsync throws if the bids worker is still busy from an earlier request.
        /// </summary>
        private void GetAdWordsBids()
        {
            // Just do this once for now for this keyword

            // start bid checker
            bgWorker_GetBids.RunWorkerAsync();
        }

        private void bgWorker_GetBids_DoWork(object sender, DoWorkEventArgs e)
        {
            AdWordsRequest_Begin();
        }

        /// <summary>
        /// Defaults to 1, the Searches column.
        /// </summary>
        private int m_iSortColumnIndex = 1;
        /// <summary>
        /// Shared keyword list; the parser, Clear and the import dialog replace it.
        /// </summary>
        private CAdWordsKeywordList m_oAdWordsKeywords = new CAdWordsKeywordList();

        /// <summary>
        /// Only the column changes; the sort direction stays as last set, so clicking the same
        /// column again does not reverse the order.
        /// </summary>
        private void listKeywords_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            m_iSortColumnIndex = e.Column;
            listKeywords__Sort();
        }

        /// <summary>
        /// Enter in the keyword box starts a search, just like the Search button.
        /// </summary>
        private void textKeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonSearchKeyword.PerformClick();
            }
        }

        private void timerFocus_Tick(object sender, EventArgs e)
        {
            // Focus runs after Show has returned, and the timer then turns itself off so that this
            // happens only once.
            Focus();
            timerFocus.Enabled = false;
        }

        private void tsbutton_Close_Click(object sender, EventArgs e)
        {
            buttonClose.PerformClick();
        }

        private void tsbutton_Save_Click(object sender, EventArgs e)
        {
            buttonSave.PerformClick(); 
        }

        /// <summary>
        /// Takes the imported list from a modal dialog. A null list skips the update. The ListView
        /// is not cleared, so imported rows are added after any existing ones.
        /// </summary>
        private void tsbutton_EnterKeywords_Click(object sender, EventArgs e)
        {
            formKeywordImport oKeywordImportForm = new formKeywordImport();
            oKeywordImportForm.ShowDialog();
            m_oAdWordsKeywords = oKeywordImportForm.oKeywordList;
            oKeywordImportForm.Close();

            if (m_oAdWordsKeywords != null)
            {
                CollectKeywords_Completed(m_oAdWordsKeywords);
                GetAdWordsBids();
            }
        }

        /// <summary>
        /// Clears the ads view, the rows and the keyword list, but leaves the labels as they are.
        /// </summary>
        private void tsbutton_ClearKeywords_Click(object sender, EventArgs e)
        {
            Clear();
        }
    }
}
