/*
 * Shows an article's plain text beside a copy in which a random share of thesaurus words is
 * swapped for synonyms, and colors each found word on both sides. ShowDialog(CArticle) stores the
 * article and picks an OKMODE before opening the form modally. RestoreOriginalArticle fills both
 * sides from that article. buttonRewrite_Click passes the left box's text to RewriteArticle, which
 * rebuilds both boxes word by word. The share comes from nupRewrite, which is kept in step with
 * trackbarRewrite. form__UpdateLayout positions all controls from the client size and mc_iMargin
 * on Load and on each Layout event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using libSystem;
using libSystem.Web.Content;

namespace TalneBex
{
    /// <summary>
    /// Dialog that rewrites an article by swapping a share of its words for synonyms, highlighting
    /// changed words on both sides.
    /// </summary>
    public class formContentRewrite : Form
    {
        /// <summary>
        /// Pixel gap used by all three layout methods between controls, group edges and the form
        /// edge.
        /// </summary>
        private const int mc_iMargin = 6;
        private IContainer components = null;
        private GroupBox groupRewrittenArticle;
        private RichTextBox rtbRewrittenArticle;
        private Label labelRewriteLevel;
        private Button buttonRewrite;
        private NumericUpDown nupRewrite;
        private TrackBar trackbarRewrite;
        private Label label3;
        private TextBox textRewrittenTitle;
        private GroupBox groupOriginalArticle;
        private TextBox textOriginalTitle;
        private Label label2;
        private SaveFileDialog saveFileDialog1;
        private Button buttonSave;
        private Button buttonClose;
        private RichTextBox rtbOriginalArticle;
        private Button buttonRestore;
        /// <summary>
        /// Set by ShowDialog, or built by buttonRewrite_Click from the typed text when null; once
        /// built it stays set, so Restore can use it later.
        /// </summary>
        private CArticle m_oArticle = null;
        /// <summary>
        /// Decides the button captions and whether the save button opens the file dialog; starts as
        /// SAVE.
        /// </summary>
        private OKMODE m_OkMode = OKMODE.SAVE;
        #region - Form handling procedures -
        public formContentRewrite()
        {
            InitializeComponent();
        }
        private void formContentRewrite_Load(object sender, EventArgs e)
        {
            form__UpdateLayout();
        }
        /// <summary>
        /// Passing an article locks the original side and switches the buttons to Accept/Cancel;
        /// passing null lets the user type the text and keeps Save/Close.
        /// </summary>
        public void ShowDialog(CArticle a_oArticle)
        {
            // Must be stored before RestoreOriginalArticle runs, since that method returns early
            // on null.
            m_oArticle = a_oArticle;
            if (m_oArticle != null)
            {
                RestoreOriginalArticle();
                m_OkMode = OKMODE.ACCEPT;
                textOriginalTitle.ReadOnly = true;
                rtbOriginalArticle.ReadOnly = true;
            }
            else
            {
                m_OkMode = OKMODE.SAVE;
                textOriginalTitle.ReadOnly = false;
                rtbOriginalArticle.ReadOnly = false;
            }
            switch (m_OkMode)
            {
                case OKMODE.ACCEPT:
                    this.buttonSave.Text = "Accept";
                    this.buttonClose.Text = "Cancel";
                    break;
                case OKMODE.SAVE:
                    buttonSave.Text = "Save...";
                    buttonClose.Text = "Close";
                    break;
            }
            // The inherited modal overload blocks until the form closes; its Load event lays the
            // controls out first.
            ShowDialog();
        }
        #endregion
        #region - Layout and UI responses -
        private void groupOriginalArticle__UpdateLayout()
        {
            // The title box keeps its designer left edge and stretches to one margin inside the
            // group's right edge.
            textOriginalTitle.Width = groupOriginalArticle.DisplayRectangle.Width - textOriginalTitle.Location.X - mc_iMargin;
            rtbOriginalArticle.Left = groupOriginalArticle.DisplayRectangle.X + mc_iMargin;
            rtbOriginalArticle.Width = groupOriginalArticle.DisplayRectangle.Width - 2 * mc_iMargin;
            // The body box keeps its designer top and fills the group's display height below it,
            // less one margin.
            rtbOriginalArticle.Height = groupOriginalArticle.DisplayRectangle.Height - rtbOriginalArticle.Location.Y - mc_iMargin;
        }
        private void groupRewrittenArticle__UpdateLayout()
        {
            // Rewrite controls sit at the group bottom and the rewritten box fills the space above
            // them.
            buttonRewrite.Top = groupRewrittenArticle.DisplayRectangle.Height - buttonRewrite.Height - mc_iMargin;
            // The level controls share the rewrite button's top, with the track bar raised 2
            // pixels.
            nupRewrite.Top = buttonRewrite.Top;
            trackbarRewrite.Top = buttonRewrite.Top - 2;
            labelRewriteLevel.Top = buttonRewrite.Top;
            textRewrittenTitle.Width = groupRewrittenArticle.DisplayRectangle.Width - textRewrittenTitle.Location.X - mc_iMargin;
            rtbRewrittenArticle.Left = groupRewrittenArticle.DisplayRectangle.X + mc_iMargin;
            rtbRewrittenArticle.Width = groupRewrittenArticle.DisplayRectangle.Width - 2 * mc_iMargin;
            // Reads the button top set above, so the button must move first; e.g. button top 325
            // and box top 45 give 325 - 45 - 6 = 274.
            rtbRewrittenArticle.Height = buttonRewrite.Location.Y - rtbRewrittenArticle.Location.Y - mc_iMargin;
        }
        /// <summary>
        /// Buttons are placed first because the group heights are derived from the close button's
        /// top; the inner layouts then depend on the group sizes.
        /// </summary>
        private void form__UpdateLayout()
        {
            // With client size 941 x 588 and a 75 x 23 button: left 941 - 75 - 6 = 860, top 588 -
            // 23 - 6 = 559.
            buttonClose.Left = ClientRectangle.Width - buttonClose.Width - mc_iMargin;
            buttonClose.Top = ClientRectangle.Height - buttonClose.Height - mc_iMargin;
            // Save sits one margin left of Close: 860 - 75 - 6 = 779.
            buttonSave.Left = buttonClose.Location.X - buttonSave.Width - mc_iMargin;
            buttonSave.Top = buttonClose.Top;
            buttonRestore.Top = buttonClose.Top;
            groupOriginalArticle.Left = mc_iMargin;
            // Two equal halves with margins: e.g. width 941 gives 941 / 2 - 12 = 458 per group.
            groupOriginalArticle.Width = ClientRectangle.Width / 2 - 2 * mc_iMargin;
            // With the designer top of 12 and button top 559, the group is 559 - 12 - 6 = 541
            // high.
            groupOriginalArticle.Height = buttonClose.Location.Y - groupOriginalArticle.Location.Y - mc_iMargin;
            // Two margins sit between the halves: 6 + 458 + 12 = 476.
            groupRewrittenArticle.Left = groupOriginalArticle.Location.X + groupOriginalArticle.Width + mc_iMargin * 2;
            groupRewrittenArticle.Width = groupOriginalArticle.Width;
            groupRewrittenArticle.Height = groupOriginalArticle.Height;
            // group : original
            groupOriginalArticle__UpdateLayout();
            // group : rewritten
            groupRewrittenArticle__UpdateLayout();
        }
        /// <summary>
        /// The two controls mirror each other; both range up to 100 so the cast in the handler
        /// below stays in range.
        /// </summary>
        private void trackbarRewrite_Scroll(object sender, EventArgs e)
        {
            // The int track bar value converts implicitly to decimal; this assignment raises
            // nupRewrite_ValueChanged.
            nupRewrite.Value = trackbarRewrite.Value;
        }
        private void nupRewrite_ValueChanged(object sender, EventArgs e)
        {
            // Writing the track bar from code does not raise Scroll, which comes only from user
            // action, so the two handlers do not call each other in a loop.
            trackbarRewrite.Value = (int)nupRewrite.Value;
        }
        #endregion
        #region - Services to the visual controls -
        private void buttonRewrite_Click(object sender, EventArgs e)
        {
            // Without a supplied article one is built from the typed title and body so later steps
            // have an object to use.
            if (m_oArticle == null)
            {
                // create a header only article
                m_oArticle = new CArticle("", "", textOriginalTitle.Text.Trim(), "", default(DateTime));
                // Holds the typed plain text rather than HTML; the title was trimmed but the body
                // was not.
                m_oArticle.sBody = rtbOriginalArticle.Text;
            }
            // Only the body is rewritten; the rewritten title box is not touched here.
            RewriteArticle(rtbOriginalArticle.Text);
        }
        private void RestoreOriginalArticle()
        {
            // With no article, whatever the user typed is left in place.
            if (m_oArticle == null) return;
            // restore original ad
            textOriginalTitle.Text = m_oArticle.sTitle;
            // Article body is HTML; only its plain text is shown and rewritten.
            rtbOriginalArticle.Text = csText.sHtmlToText(m_oArticle.sBody).Trim();
            // The right side starts as an exact copy, so it matches the original until the next
            // rewrite.
            textRewrittenTitle.Text = textOriginalTitle.Text;
            rtbRewrittenArticle.Text = rtbOriginalArticle.Text;
        }
        private void buttonRestore_Click(object sender, EventArgs e)
        {
            RestoreOriginalArticle();
        }
        #endregion
        #region - Services to other modules / classes / objects / variables -
        /// <summary>
        /// Rebuilds both boxes word by word from the given body; the caller passes the original
        /// text before this clears it, so the text must be read first.
        /// </summary>
        private void RewriteArticle(string a_sOriginalBody)
        {
            // A new thesaurus is created on each call; it is queried by exact word with
            // ContainsKey, and its indexer returns a string array of synonyms.
            CThesaurus2 oSynonyms = new CThesaurus2();
            // liRand holds both random draws; li counts words found in the thesaurus and lii
            // counts words picked for replacement.
            int liRand = 0, li = 0, lii = 0;
            // rewriting result
            rtbRewrittenArticle.Clear();
            // The left box is emptied and refilled word by word so the search offsets below line
            // up with the appended text.
            rtbOriginalArticle.Clear();
            // random list
            Random oRand = new Random(Environment.TickCount);
            // replace every word with one of its synonyms
            string[] lasWords = a_sOriginalBody.Split(' ');
            // Splits on single spaces only, so punctuation stays attached and is part of the
            // lookup; e.g. "cat, dog" gives "cat," and "dog".
            foreach (string lsWord in lasWords)
            {
                bool lbReplaced = false;
                Color loColor = Color.Red;
                // Runs of spaces yield empty entries; skipping them collapses each run to one
                // space in both boxes.
                if (lsWord == string.Empty) continue;
                // clean syns
                string lsCleanSyn = lsWord; // to ensure that newkeyword will always be something
                // Each word is appended with exactly one trailing space, which is what the offset
                // below subtracts.
                rtbOriginalArticle.AppendText(lsWord + " ");
                // Offset of the word just appended: e.g. text "a bb " with word "bb" gives 5 - 2 -
                // 1 = 2.
                int liStart = rtbOriginalArticle.Text.Length - lsWord.Length - 1;
                if (liStart < 0) liStart = 0;
                // Default search start is the current end of the rewritten text; it is recomputed
                // after a synonym is appended.
                int liStartResult = rtbRewrittenArticle.Text.Length;
                int li2 = 0;
                
                if (oSynonyms.ContainsKey(lsWord))
                {
                    // Value in 0..99, so a level of 30 replaces about 30% of words found in the
                    // thesaurus; 0 replaces none and 100 replaces all.
                    liRand = oRand.Next(0, 100);
                    // first add the rewritten word
                    if (liRand < (int)this.nupRewrite.Value)
                    {
                        // Counted even when the synonym list turns out null or empty.
                        lii++;
                        string[] oSyns = oSynonyms[lsWord];
                        if (oSyns != null && oSyns.Length > 0)
                        {
                            // Next(0, n) returns 0..n-1, so each synonym is equally likely; e.g.
                            // three synonyms give index 0, 1 or 2.
                            liRand = oRand.Next(0, oSyns.Length);
                            lsCleanSyn = oSyns[liRand];
                            rtbRewrittenArticle.AppendText(lsCleanSyn + " ");
                            lbReplaced = true;
                            // factor for old/original text
                            liStartResult = rtbRewrittenArticle.Text.Length - lsCleanSyn.Length - 1;
                            // The search starts at the synonym just appended, so an earlier copy
                            // of the same word elsewhere in the box is not matched.
                            li2 = rtbRewrittenArticle.Find(lsCleanSyn, liStartResult, RichTextBoxFinds.WholeWord);
                            if (li2 > -1)
                            {
                                rtbRewrittenArticle.Select(li2, lsCleanSyn.Length);
                                rtbRewrittenArticle.SelectionColor = Color.Navy;
                                // Font is taken from the original box, so both sides share size
                                // and family.
                                rtbRewrittenArticle.SelectionFont = new Font(rtbOriginalArticle.Font.FontFamily, rtbOriginalArticle.Font.Size, FontStyle.Bold);
                                // Green is chosen only when the synonym was found and highlighted.
                                loColor = Color.Green;
                            }
                        }
                    }
                    // Found words in the original are bolded red if left alone and green if
                    // replaced.
                    li2 = rtbOriginalArticle.Find(lsWord, liStart, RichTextBoxFinds.WholeWord);
                    if (li2 > -1)
                    {
                        // The search started at the word's own offset, so this selects the
                        // occurrence just appended rather than an earlier one.
                        rtbOriginalArticle.Select(li2, lsWord.Length);
                        rtbOriginalArticle.SelectionColor = loColor;
                        // A new bold font is created for each found word, using the box's own
                        // family and size.
                        rtbOriginalArticle.SelectionFont = new Font(rtbOriginalArticle.Font.FontFamily, rtbOriginalArticle.Font.Size, FontStyle.Bold);
                    }
                    li++;
                }

                // Runs for unreplaced words and for dictionary words whose synonym list is null or
                // empty.
                if (!lbReplaced) rtbRewrittenArticle.AppendText(lsCleanSyn + " ");
            }
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Only SAVE mode opens the file dialog; in ACCEPT mode this handler does nothing.
            if (m_OkMode == OKMODE.SAVE)
            {
                Save();
            }
        }
        private void formContentRewrite_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every Layout event, including resizes, so the controls follow the form size.
            form__UpdateLayout();
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closing a modal form ends the ShowDialog call that opened it.
            Close();
        }
        private void Save()
        {
            // Offers text files first, with all files as the second choice.
            this.saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            this.saveFileDialog1.ShowDialog();
            // The file name is only read; nothing is written here.
            if (this.saveFileDialog1.FileName != string.Empty)
            {
                string msFileName = this.saveFileDialog1.FileName;
            }
        }
        #endregion
        #region - Internal data handling and functions -
        /// <summary>
        /// SAVE is used for typed text and ACCEPT for a supplied article; ShowDialog(CArticle) sets
        /// it.
        /// </summary>
        private enum OKMODE
        {
            SAVE = 0,
            ACCEPT = 1
        }
        #endregion
        #region - Dispose -
        /// <summary>
        /// Frees the designer component container when disposing, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region - Windows Form Designer generated code -

        /// <summary>
        /// Designer positions and sizes are replaced by form__UpdateLayout once the form loads; the
        /// level starts at 30 on both the up-down and the track bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupRewrittenArticle = new System.Windows.Forms.GroupBox();
            this.rtbRewrittenArticle = new System.Windows.Forms.RichTextBox();
            this.labelRewriteLevel = new System.Windows.Forms.Label();
            this.buttonRewrite = new System.Windows.Forms.Button();
            this.nupRewrite = new System.Windows.Forms.NumericUpDown();
            this.trackbarRewrite = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.textRewrittenTitle = new System.Windows.Forms.TextBox();
            this.groupOriginalArticle = new System.Windows.Forms.GroupBox();
            this.rtbOriginalArticle = new System.Windows.Forms.RichTextBox();
            this.textOriginalTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.groupRewrittenArticle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRewrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarRewrite)).BeginInit();
            this.groupOriginalArticle.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupRewrittenArticle
            // 
            this.groupRewrittenArticle.Controls.Add(this.rtbRewrittenArticle);
            this.groupRewrittenArticle.Controls.Add(this.labelRewriteLevel);
            this.groupRewrittenArticle.Controls.Add(this.buttonRewrite);
            this.groupRewrittenArticle.Controls.Add(this.nupRewrite);
            this.groupRewrittenArticle.Controls.Add(this.trackbarRewrite);
            this.groupRewrittenArticle.Controls.Add(this.label3);
            this.groupRewrittenArticle.Controls.Add(this.textRewrittenTitle);
            this.groupRewrittenArticle.Location = new System.Drawing.Point(455, 12);
            this.groupRewrittenArticle.Name = "groupRewrittenArticle";
            this.groupRewrittenArticle.Size = new System.Drawing.Size(440, 357);
            this.groupRewrittenArticle.TabIndex = 16;
            this.groupRewrittenArticle.TabStop = false;
            this.groupRewrittenArticle.Text = "Re-Written Article";
            // 
            // rtbRewrittenArticle
            // 
            this.rtbRewrittenArticle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbRewrittenArticle.Location = new System.Drawing.Point(11, 45);
            this.rtbRewrittenArticle.Name = "rtbRewrittenArticle";
            this.rtbRewrittenArticle.Size = new System.Drawing.Size(100, 96);
            this.rtbRewrittenArticle.TabIndex = 21;
            this.rtbRewrittenArticle.Text = "";
            // 
            // labelRewriteLevel
            // 
            this.labelRewriteLevel.AutoSize = true;
            this.labelRewriteLevel.Location = new System.Drawing.Point(6, 330);
            this.labelRewriteLevel.Name = "labelRewriteLevel";
            this.labelRewriteLevel.Size = new System.Drawing.Size(85, 13);
            this.labelRewriteLevel.TabIndex = 19;
            this.labelRewriteLevel.Text = "Rewrite level (%)";
            // 
            // buttonRewrite
            // 
            this.buttonRewrite.Location = new System.Drawing.Point(254, 325);
            this.buttonRewrite.Name = "buttonRewrite";
            this.buttonRewrite.Size = new System.Drawing.Size(75, 23);
            this.buttonRewrite.TabIndex = 18;
            this.buttonRewrite.Text = "Re-write";
            this.buttonRewrite.UseVisualStyleBackColor = true;
            this.buttonRewrite.Click += new System.EventHandler(this.buttonRewrite_Click);
            // 
            // nupRewrite
            // 
            this.nupRewrite.Location = new System.Drawing.Point(209, 328);
            this.nupRewrite.Name = "nupRewrite";
            this.nupRewrite.Size = new System.Drawing.Size(39, 20);
            this.nupRewrite.TabIndex = 17;
            this.nupRewrite.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nupRewrite.ValueChanged += new System.EventHandler(this.nupRewrite_ValueChanged);
            // 
            // trackbarRewrite
            // 
            this.trackbarRewrite.Location = new System.Drawing.Point(99, 328);
            this.trackbarRewrite.Maximum = 100;
            this.trackbarRewrite.Name = "trackbarRewrite";
            this.trackbarRewrite.Size = new System.Drawing.Size(104, 45);
            this.trackbarRewrite.TabIndex = 16;
            this.trackbarRewrite.TickFrequency = 5;
            this.trackbarRewrite.Value = 30;
            this.trackbarRewrite.Scroll += new System.EventHandler(this.trackbarRewrite_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Title:";
            // 
            // textRewrittenTitle
            // 
            this.textRewrittenTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textRewrittenTitle.Location = new System.Drawing.Point(44, 19);
            this.textRewrittenTitle.Name = "textRewrittenTitle";
            this.textRewrittenTitle.Size = new System.Drawing.Size(386, 22);
            this.textRewrittenTitle.TabIndex = 13;
            // 
            // groupOriginalArticle
            // 
            this.groupOriginalArticle.Controls.Add(this.rtbOriginalArticle);
            this.groupOriginalArticle.Controls.Add(this.textOriginalTitle);
            this.groupOriginalArticle.Controls.Add(this.label2);
            this.groupOriginalArticle.Location = new System.Drawing.Point(9, 12);
            this.groupOriginalArticle.Name = "groupOriginalArticle";
            this.groupOriginalArticle.Size = new System.Drawing.Size(440, 357);
            this.groupOriginalArticle.TabIndex = 15;
            this.groupOriginalArticle.TabStop = false;
            this.groupOriginalArticle.Text = "Original Article";
            // 
            // rtbOriginalArticle
            // 
            this.rtbOriginalArticle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbOriginalArticle.Location = new System.Drawing.Point(9, 45);
            this.rtbOriginalArticle.Name = "rtbOriginalArticle";
            this.rtbOriginalArticle.Size = new System.Drawing.Size(100, 96);
            this.rtbOriginalArticle.TabIndex = 19;
            this.rtbOriginalArticle.Text = "";
            // 
            // textOriginalTitle
            // 
            this.textOriginalTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textOriginalTitle.Location = new System.Drawing.Point(42, 19);
            this.textOriginalTitle.Name = "textOriginalTitle";
            this.textOriginalTitle.Size = new System.Drawing.Size(392, 22);
            this.textOriginalTitle.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Title:";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(773, 553);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 21;
            this.buttonSave.Text = "Save...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(854, 553);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 23;
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Location = new System.Drawing.Point(9, 553);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(109, 23);
            this.buttonRestore.TabIndex = 24;
            this.buttonRestore.Text = "Restore Originals";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // formContentRewrite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(941, 588);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupRewrittenArticle);
            this.Controls.Add(this.groupOriginalArticle);
            this.Name = "formContentRewrite";
            this.Text = "Automatic Content Rewriter";
            this.Load += new System.EventHandler(this.formContentRewrite_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.formContentRewrite_Layout);
            this.groupRewrittenArticle.ResumeLayout(false);
            this.groupRewrittenArticle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRewrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarRewrite)).EndInit();
            this.groupOriginalArticle.ResumeLayout(false);
            this.groupOriginalArticle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
