namespace TalneBex
{
    partial class formArticles
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bgWorker_ArticleList = new System.ComponentModel.BackgroundWorker();
            this.bgWorker_GetArticle = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupArticles = new System.Windows.Forms.GroupBox();
            this.listArticles = new System.Windows.Forms.ListView();
            this.colUrl = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colTitle = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colSummary = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colDate = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupRewrittenArticle = new System.Windows.Forms.GroupBox();
            this.buttonBlogIt = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.textRewrittenTitle = new System.Windows.Forms.TextBox();
            this.rtbRewrittenArticle = new System.Windows.Forms.RichTextBox();
            this.labelRewriteLevel = new System.Windows.Forms.Label();
            this.buttonRewrite = new System.Windows.Forms.Button();
            this.nupRewrite = new System.Windows.Forms.NumericUpDown();
            this.trackbarRewrite = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.groupOriginalArticle = new System.Windows.Forms.GroupBox();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.rtbOriginalArticle = new System.Windows.Forms.RichTextBox();
            this.textOriginalTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbuttonClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbuttonEnterContent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tstextKeyword = new System.Windows.Forms.ToolStripTextBox();
            this.tsbuttonSearch = new System.Windows.Forms.ToolStripSplitButton();
            this.groupArticles.SuspendLayout();
            this.groupRewrittenArticle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRewrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarRewrite)).BeginInit();
            this.groupOriginalArticle.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgWorker_ArticleList
            // 
            this.bgWorker_ArticleList.WorkerSupportsCancellation = true;
            this.bgWorker_ArticleList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_ArticleList_DoWork);
            this.bgWorker_ArticleList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_ArticleList_RunWorkerCompleted);
            // 
            // bgWorker_GetArticle
            // 
            this.bgWorker_GetArticle.WorkerSupportsCancellation = true;
            this.bgWorker_GetArticle.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_GetArticle_DoWork);
            this.bgWorker_GetArticle.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_GetArticle_RunWorkerCompleted);
            // 
            // groupArticles
            // 
            this.groupArticles.Controls.Add(this.listArticles);
            this.groupArticles.Location = new System.Drawing.Point(127, 28);
            this.groupArticles.Name = "groupArticles";
            this.groupArticles.Size = new System.Drawing.Size(765, 210);
            this.groupArticles.TabIndex = 11;
            this.groupArticles.TabStop = false;
            this.groupArticles.Text = "Articles";
            // 
            // listArticles
            // 
            this.listArticles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUrl,
            this.colTitle,
            this.colSummary,
            this.colDate});
            this.listArticles.FullRowSelect = true;
            this.listArticles.GridLines = true;
            this.listArticles.Location = new System.Drawing.Point(6, 19);
            this.listArticles.Name = "listArticles";
            this.listArticles.Size = new System.Drawing.Size(713, 158);
            this.listArticles.TabIndex = 7;
            this.listArticles.UseCompatibleStateImageBehavior = false;
            this.listArticles.View = System.Windows.Forms.View.Details;
            this.listArticles.Click += new System.EventHandler(this.listArticles_Click);
            // 
            // colUrl
            // 
            this.colUrl.Text = "Url";
            // 
            // colTitle
            // 
            this.colTitle.Text = "Title";
            this.colTitle.Width = 218;
            // 
            // colSummary
            // 
            this.colSummary.Text = "Summary";
            this.colSummary.Width = 322;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 92;
            // 
            // groupRewrittenArticle
            // 
            this.groupRewrittenArticle.Controls.Add(this.buttonBlogIt);
            this.groupRewrittenArticle.Controls.Add(this.buttonSave);
            this.groupRewrittenArticle.Controls.Add(this.textRewrittenTitle);
            this.groupRewrittenArticle.Controls.Add(this.rtbRewrittenArticle);
            this.groupRewrittenArticle.Controls.Add(this.labelRewriteLevel);
            this.groupRewrittenArticle.Controls.Add(this.buttonRewrite);
            this.groupRewrittenArticle.Controls.Add(this.nupRewrite);
            this.groupRewrittenArticle.Controls.Add(this.trackbarRewrite);
            this.groupRewrittenArticle.Controls.Add(this.label3);
            this.groupRewrittenArticle.Location = new System.Drawing.Point(458, 228);
            this.groupRewrittenArticle.Name = "groupRewrittenArticle";
            this.groupRewrittenArticle.Size = new System.Drawing.Size(440, 357);
            this.groupRewrittenArticle.TabIndex = 20;
            this.groupRewrittenArticle.TabStop = false;
            this.groupRewrittenArticle.Text = "Re-Written Article";
            // 
            // buttonBlogIt
            // 
            this.buttonBlogIt.Location = new System.Drawing.Point(328, 17);
            this.buttonBlogIt.Name = "buttonBlogIt";
            this.buttonBlogIt.Size = new System.Drawing.Size(50, 23);
            this.buttonBlogIt.TabIndex = 23;
            this.buttonBlogIt.Text = "Blog it";
            this.buttonBlogIt.UseVisualStyleBackColor = true;
            this.buttonBlogIt.Visible = false;
            this.buttonBlogIt.Click += new System.EventHandler(this.buttonBlogIt_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(384, 17);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(50, 23);
            this.buttonSave.TabIndex = 22;
            this.buttonSave.Text = "Save...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // textRewrittenTitle
            // 
            this.textRewrittenTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textRewrittenTitle.Location = new System.Drawing.Point(48, 53);
            this.textRewrittenTitle.Name = "textRewrittenTitle";
            this.textRewrittenTitle.Size = new System.Drawing.Size(386, 22);
            this.textRewrittenTitle.TabIndex = 13;
            // 
            // rtbRewrittenArticle
            // 
            this.rtbRewrittenArticle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbRewrittenArticle.Location = new System.Drawing.Point(15, 119);
            this.rtbRewrittenArticle.Name = "rtbRewrittenArticle";
            this.rtbRewrittenArticle.Size = new System.Drawing.Size(100, 96);
            this.rtbRewrittenArticle.TabIndex = 21;
            this.rtbRewrittenArticle.Text = "";
            // 
            // labelRewriteLevel
            // 
            this.labelRewriteLevel.AutoSize = true;
            this.labelRewriteLevel.Location = new System.Drawing.Point(7, 22);
            this.labelRewriteLevel.Name = "labelRewriteLevel";
            this.labelRewriteLevel.Size = new System.Drawing.Size(85, 13);
            this.labelRewriteLevel.TabIndex = 19;
            this.labelRewriteLevel.Text = "Rewrite level (%)";
            // 
            // buttonRewrite
            // 
            this.buttonRewrite.Location = new System.Drawing.Point(244, 17);
            this.buttonRewrite.Name = "buttonRewrite";
            this.buttonRewrite.Size = new System.Drawing.Size(53, 23);
            this.buttonRewrite.TabIndex = 18;
            this.buttonRewrite.Text = "Rewrite";
            this.buttonRewrite.UseVisualStyleBackColor = true;
            this.buttonRewrite.Click += new System.EventHandler(this.buttonRewrite_Click);
            // 
            // nupRewrite
            // 
            this.nupRewrite.Location = new System.Drawing.Point(199, 19);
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
            this.trackbarRewrite.Location = new System.Drawing.Point(98, 17);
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
            this.label3.Location = new System.Drawing.Point(12, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Title:";
            // 
            // groupOriginalArticle
            // 
            this.groupOriginalArticle.Controls.Add(this.buttonRestore);
            this.groupOriginalArticle.Controls.Add(this.rtbOriginalArticle);
            this.groupOriginalArticle.Controls.Add(this.textOriginalTitle);
            this.groupOriginalArticle.Controls.Add(this.label2);
            this.groupOriginalArticle.Location = new System.Drawing.Point(12, 228);
            this.groupOriginalArticle.Name = "groupOriginalArticle";
            this.groupOriginalArticle.Size = new System.Drawing.Size(440, 357);
            this.groupOriginalArticle.TabIndex = 19;
            this.groupOriginalArticle.TabStop = false;
            this.groupOriginalArticle.Text = "Original Article";
            // 
            // buttonRestore
            // 
            this.buttonRestore.Location = new System.Drawing.Point(359, 19);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(75, 23);
            this.buttonRestore.TabIndex = 20;
            this.buttonRestore.Text = "Restore >>";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // rtbOriginalArticle
            // 
            this.rtbOriginalArticle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbOriginalArticle.Location = new System.Drawing.Point(9, 119);
            this.rtbOriginalArticle.Name = "rtbOriginalArticle";
            this.rtbOriginalArticle.ReadOnly = true;
            this.rtbOriginalArticle.Size = new System.Drawing.Size(100, 96);
            this.rtbOriginalArticle.TabIndex = 19;
            this.rtbOriginalArticle.Text = "";
            // 
            // textOriginalTitle
            // 
            this.textOriginalTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textOriginalTitle.Location = new System.Drawing.Point(42, 53);
            this.textOriginalTitle.Name = "textOriginalTitle";
            this.textOriginalTitle.ReadOnly = true;
            this.textOriginalTitle.Size = new System.Drawing.Size(392, 22);
            this.textOriginalTitle.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Title:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbuttonClose,
            this.toolStripSeparator1,
            this.tsbuttonEnterContent,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.tstextKeyword,
            this.tsbuttonSearch});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(904, 25);
            this.toolStrip1.TabIndex = 25;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbuttonClose
            // 
            this.tsbuttonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbuttonClose.Image = global::TalneBex.Icons.Exit;
            this.tsbuttonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbuttonClose.Name = "tsbuttonClose";
            this.tsbuttonClose.Size = new System.Drawing.Size(23, 22);
            this.tsbuttonClose.Text = "Close";
            this.tsbuttonClose.Click += new System.EventHandler(this.tsbuttonClose_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbuttonEnterContent
            // 
            this.tsbuttonEnterContent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbuttonEnterContent.Image = global::TalneBex.Icons.EnterContent;
            this.tsbuttonEnterContent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbuttonEnterContent.Name = "tsbuttonEnterContent";
            this.tsbuttonEnterContent.Size = new System.Drawing.Size(23, 22);
            this.tsbuttonEnterContent.Text = "Enter custom content";
            this.tsbuttonEnterContent.Click += new System.EventHandler(this.tsbuttonEnterContent_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(69, 22);
            this.toolStripLabel1.Text = "Find Articles:";
            // 
            // tstextKeyword
            // 
            this.tstextKeyword.Name = "tstextKeyword";
            this.tstextKeyword.Size = new System.Drawing.Size(100, 25);
            // Mono lays a ToolStripTextBox out at its TextBox's preferred width, which it takes for 0.
            this.tstextKeyword.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            // 
            // tsbuttonSearch
            // 
            this.tsbuttonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbuttonSearch.Image = global::TalneBex.Icons.Search;
            this.tsbuttonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbuttonSearch.Name = "tsbuttonSearch";
            this.tsbuttonSearch.Size = new System.Drawing.Size(32, 22);
            this.tsbuttonSearch.Text = "Search article";
            this.tsbuttonSearch.ButtonClick += new System.EventHandler(this.tsbuttonSearch_ButtonClick);
            // 
            // formArticles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 618);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupRewrittenArticle);
            this.Controls.Add(this.groupOriginalArticle);
            this.Controls.Add(this.groupArticles);
            this.Name = "formArticles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Content & Article Wizard";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.formArticles_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.formArticles_Layout);
            this.groupArticles.ResumeLayout(false);
            this.groupRewrittenArticle.ResumeLayout(false);
            this.groupRewrittenArticle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRewrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarRewrite)).EndInit();
            this.groupOriginalArticle.ResumeLayout(false);
            this.groupOriginalArticle.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bgWorker_ArticleList;
        private System.ComponentModel.BackgroundWorker bgWorker_GetArticle;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.GroupBox groupArticles;
        private System.Windows.Forms.ListView listArticles;
        private System.Windows.Forms.ColumnHeader colUrl;
        private System.Windows.Forms.ColumnHeader colTitle;
        private System.Windows.Forms.ColumnHeader colSummary;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.GroupBox groupRewrittenArticle;
        private System.Windows.Forms.RichTextBox rtbRewrittenArticle;
        private System.Windows.Forms.Label labelRewriteLevel;
        private System.Windows.Forms.Button buttonRewrite;
        private System.Windows.Forms.NumericUpDown nupRewrite;
        private System.Windows.Forms.TrackBar trackbarRewrite;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textRewrittenTitle;
        private System.Windows.Forms.GroupBox groupOriginalArticle;
        private System.Windows.Forms.RichTextBox rtbOriginalArticle;
        private System.Windows.Forms.TextBox textOriginalTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonBlogIt;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbuttonClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbuttonEnterContent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tstextKeyword;
        private System.Windows.Forms.ToolStripSplitButton tsbuttonSearch;
    }
}
