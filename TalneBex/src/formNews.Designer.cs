namespace TalneBex
{
    partial class formNews
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelNews = new System.Windows.Forms.Panel();
            this.wbNews = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelImnewswatch = new System.Windows.Forms.LinkLabel();
            this.panelEditorsPicks = new System.Windows.Forms.Panel();
            this.wbEditorsPicks = new System.Windows.Forms.WebBrowser();
            this.panelNews.SuspendLayout();
            this.panelEditorsPicks.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(640, 493);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(75, 23);
            this.buttonSettings.TabIndex = 2;
            this.buttonSettings.Text = "Settings...";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(721, 493);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelNews
            // 
            this.panelNews.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelNews.Controls.Add(this.wbNews);
            this.panelNews.Location = new System.Drawing.Point(12, 50);
            this.panelNews.Name = "panelNews";
            this.panelNews.Size = new System.Drawing.Size(557, 437);
            this.panelNews.TabIndex = 4;
            // 
            // wbNews
            // 
            this.wbNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbNews.IsWebBrowserContextMenuEnabled = false;
            this.wbNews.Location = new System.Drawing.Point(0, 0);
            this.wbNews.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbNews.Name = "wbNews";
            this.wbNews.Size = new System.Drawing.Size(553, 433);
            this.wbNews.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(521, 24);
            this.label1.TabIndex = 5;
            this.label1.Text = "Lastest Internet Marketing News, Alerts && Opportunities";
            // 
            // linkLabelImnewswatch
            // 
            this.linkLabelImnewswatch.AutoSize = true;
            this.linkLabelImnewswatch.Location = new System.Drawing.Point(637, 17);
            this.linkLabelImnewswatch.Name = "linkLabelImnewswatch";
            this.linkLabelImnewswatch.Size = new System.Drawing.Size(160, 13);
            this.linkLabelImnewswatch.TabIndex = 6;
            this.linkLabelImnewswatch.TabStop = true;
            this.linkLabelImnewswatch.Text = "Powered by IMNewsWatch.com";
            this.linkLabelImnewswatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelImnewswatch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelImnewswatch_LinkClicked);
            // 
            // panelEditorsPicks
            // 
            this.panelEditorsPicks.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEditorsPicks.Controls.Add(this.wbEditorsPicks);
            this.panelEditorsPicks.Location = new System.Drawing.Point(576, 50);
            this.panelEditorsPicks.Name = "panelEditorsPicks";
            this.panelEditorsPicks.Size = new System.Drawing.Size(221, 437);
            this.panelEditorsPicks.TabIndex = 7;
            // 
            // wbEditorsPicks
            // 
            this.wbEditorsPicks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbEditorsPicks.IsWebBrowserContextMenuEnabled = false;
            this.wbEditorsPicks.Location = new System.Drawing.Point(0, 0);
            this.wbEditorsPicks.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbEditorsPicks.Name = "wbEditorsPicks";
            this.wbEditorsPicks.Size = new System.Drawing.Size(217, 433);
            this.wbEditorsPicks.TabIndex = 0;
            // 
            // formNews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 528);
            this.Controls.Add(this.panelEditorsPicks);
            this.Controls.Add(this.linkLabelImnewswatch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelNews);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formNews";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Real Time News";
            this.panelNews.ResumeLayout(false);
            this.panelEditorsPicks.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
