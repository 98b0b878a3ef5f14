namespace TalneBex
{
    partial class formSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupToolbar = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericMaxThreads = new System.Windows.Forms.NumericUpDown();
            this.buttonAccountSettings = new System.Windows.Forms.Button();
            this.groupPlugins = new System.Windows.Forms.GroupBox();
            this.buttonContent = new System.Windows.Forms.Button();
            this.buttonPagerankSettings = new System.Windows.Forms.Button();
            this.buttonNewsSettings = new System.Windows.Forms.Button();
            this.buttonWebStatsSettings = new System.Windows.Forms.Button();
            this.buttonKeywordSearchSettings = new System.Windows.Forms.Button();
            this.buttonAlexaSettings = new System.Windows.Forms.Button();
            this.buttonInlinksSettings = new System.Windows.Forms.Button();
            this.groupFuturePlugins = new System.Windows.Forms.GroupBox();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonClickBankAccount = new System.Windows.Forms.Button();
            this.groupToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxThreads)).BeginInit();
            this.groupPlugins.SuspendLayout();
            this.groupFuturePlugins.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(383, 335);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupToolbar
            // 
            this.groupToolbar.Controls.Add(this.label3);
            this.groupToolbar.Controls.Add(this.numericMaxThreads);
            this.groupToolbar.Controls.Add(this.buttonAccountSettings);
            this.groupToolbar.Location = new System.Drawing.Point(12, 4);
            this.groupToolbar.Name = "groupToolbar";
            this.groupToolbar.Size = new System.Drawing.Size(237, 92);
            this.groupToolbar.TabIndex = 15;
            this.groupToolbar.TabStop = false;
            this.groupToolbar.Text = "Toolbar";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(138, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Maximum Concurrent Tasks";
            // 
            // numericMaxThreads
            // 
            this.numericMaxThreads.Location = new System.Drawing.Point(171, 56);
            this.numericMaxThreads.Name = "numericMaxThreads";
            this.numericMaxThreads.Size = new System.Drawing.Size(47, 20);
            this.numericMaxThreads.TabIndex = 14;
            // 
            // buttonAccountSettings
            // 
            this.buttonAccountSettings.Location = new System.Drawing.Point(6, 19);
            this.buttonAccountSettings.Name = "buttonAccountSettings";
            this.buttonAccountSettings.Size = new System.Drawing.Size(181, 23);
            this.buttonAccountSettings.TabIndex = 13;
            this.buttonAccountSettings.Text = "Account Settings...";
            this.buttonAccountSettings.UseVisualStyleBackColor = true;
            this.buttonAccountSettings.Click += new System.EventHandler(this.buttonAccountSettings_Click);
            // 
            // groupPlugins
            // 
            this.groupPlugins.Controls.Add(this.buttonContent);
            this.groupPlugins.Controls.Add(this.buttonPagerankSettings);
            this.groupPlugins.Controls.Add(this.buttonNewsSettings);
            this.groupPlugins.Controls.Add(this.buttonWebStatsSettings);
            this.groupPlugins.Controls.Add(this.buttonKeywordSearchSettings);
            this.groupPlugins.Controls.Add(this.buttonAlexaSettings);
            this.groupPlugins.Controls.Add(this.buttonInlinksSettings);
            this.groupPlugins.Location = new System.Drawing.Point(12, 102);
            this.groupPlugins.Name = "groupPlugins";
            this.groupPlugins.Size = new System.Drawing.Size(237, 227);
            this.groupPlugins.TabIndex = 16;
            this.groupPlugins.TabStop = false;
            this.groupPlugins.Text = "Plug ins";
            // 
            // buttonContent
            // 
            this.buttonContent.Location = new System.Drawing.Point(9, 19);
            this.buttonContent.Name = "buttonContent";
            this.buttonContent.Size = new System.Drawing.Size(178, 23);
            this.buttonContent.TabIndex = 22;
            this.buttonContent.Text = "Content Wizard Settings...";
            this.buttonContent.UseVisualStyleBackColor = true;
            this.buttonContent.Click += new System.EventHandler(this.buttonContent_Click);
            // 
            // buttonPagerankSettings
            // 
            this.buttonPagerankSettings.Location = new System.Drawing.Point(9, 164);
            this.buttonPagerankSettings.Name = "buttonPagerankSettings";
            this.buttonPagerankSettings.Size = new System.Drawing.Size(178, 23);
            this.buttonPagerankSettings.TabIndex = 21;
            this.buttonPagerankSettings.Text = "PageRank Settings...";
            this.buttonPagerankSettings.UseVisualStyleBackColor = true;
            this.buttonPagerankSettings.Click += new System.EventHandler(this.buttonPagerankSettings_Click);
            // 
            // buttonNewsSettings
            // 
            this.buttonNewsSettings.Location = new System.Drawing.Point(9, 135);
            this.buttonNewsSettings.Name = "buttonNewsSettings";
            this.buttonNewsSettings.Size = new System.Drawing.Size(178, 23);
            this.buttonNewsSettings.TabIndex = 19;
            this.buttonNewsSettings.Text = "News && Alerts Settings...";
            this.buttonNewsSettings.UseVisualStyleBackColor = true;
            this.buttonNewsSettings.Click += new System.EventHandler(this.buttonNewsSettings_Click);
            // 
            // buttonWebStatsSettings
            // 
            this.buttonWebStatsSettings.Location = new System.Drawing.Point(9, 193);
            this.buttonWebStatsSettings.Name = "buttonWebStatsSettings";
            this.buttonWebStatsSettings.Size = new System.Drawing.Size(178, 23);
            this.buttonWebStatsSettings.TabIndex = 18;
            this.buttonWebStatsSettings.Text = "Web Statistics Settings...";
            this.buttonWebStatsSettings.UseVisualStyleBackColor = true;
            this.buttonWebStatsSettings.Click += new System.EventHandler(this.buttonWebStatsSettings_Click);
            // 
            // buttonKeywordSearchSettings
            // 
            this.buttonKeywordSearchSettings.Location = new System.Drawing.Point(9, 77);
            this.buttonKeywordSearchSettings.Name = "buttonKeywordSearchSettings";
            this.buttonKeywordSearchSettings.Size = new System.Drawing.Size(178, 23);
            this.buttonKeywordSearchSettings.TabIndex = 17;
            this.buttonKeywordSearchSettings.Text = "Keyword && AdWords Settings";
            this.buttonKeywordSearchSettings.UseVisualStyleBackColor = true;
            this.buttonKeywordSearchSettings.Click += new System.EventHandler(this.buttonKeywordSearchSettings_Click);
            // 
            // buttonAlexaSettings
            // 
            this.buttonAlexaSettings.Location = new System.Drawing.Point(9, 48);
            this.buttonAlexaSettings.Name = "buttonAlexaSettings";
            this.buttonAlexaSettings.Size = new System.Drawing.Size(178, 23);
            this.buttonAlexaSettings.TabIndex = 16;
            this.buttonAlexaSettings.Text = "Alexa Settings...";
            this.buttonAlexaSettings.UseVisualStyleBackColor = true;
            this.buttonAlexaSettings.Click += new System.EventHandler(this.buttonAlexaSettings_Click);
            // 
            // buttonInlinksSettings
            // 
            this.buttonInlinksSettings.Location = new System.Drawing.Point(9, 106);
            this.buttonInlinksSettings.Name = "buttonInlinksSettings";
            this.buttonInlinksSettings.Size = new System.Drawing.Size(178, 23);
            this.buttonInlinksSettings.TabIndex = 15;
            this.buttonInlinksSettings.Text = "Inlinks Settings...";
            this.buttonInlinksSettings.UseVisualStyleBackColor = true;
            this.buttonInlinksSettings.Click += new System.EventHandler(this.buttonInlinksSettings_Click);
            // 
            // groupFuturePlugins
            // 
            this.groupFuturePlugins.Controls.Add(this.button8);
            this.groupFuturePlugins.Controls.Add(this.button7);
            this.groupFuturePlugins.Controls.Add(this.button6);
            this.groupFuturePlugins.Controls.Add(this.button5);
            this.groupFuturePlugins.Controls.Add(this.button4);
            this.groupFuturePlugins.Controls.Add(this.button3);
            this.groupFuturePlugins.Controls.Add(this.button2);
            this.groupFuturePlugins.Controls.Add(this.button1);
            this.groupFuturePlugins.Controls.Add(this.buttonClickBankAccount);
            this.groupFuturePlugins.Enabled = false;
            this.groupFuturePlugins.Location = new System.Drawing.Point(258, 4);
            this.groupFuturePlugins.Name = "groupFuturePlugins";
            this.groupFuturePlugins.Size = new System.Drawing.Size(200, 325);
            this.groupFuturePlugins.TabIndex = 17;
            this.groupFuturePlugins.TabStop = false;
            this.groupFuturePlugins.Text = "Future Plug ins";
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(6, 262);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(188, 23);
            this.button8.TabIndex = 8;
            this.button8.Tag = "0";
            this.button8.Text = "Forum Manager Settings...";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(6, 233);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(188, 23);
            this.button7.TabIndex = 7;
            this.button7.Tag = "0";
            this.button7.Text = "AdSense Settings...";
            this.button7.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(6, 204);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(188, 23);
            this.button6.TabIndex = 6;
            this.button6.Tag = "0";
            this.button6.Text = "Blogging Settings...";
            this.button6.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(6, 175);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(188, 23);
            this.button5.TabIndex = 5;
            this.button5.Text = "Link Manager Settings...";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(6, 146);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(188, 23);
            this.button4.TabIndex = 4;
            this.button4.Text = "Newsletter Settings...";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(6, 117);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(188, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "JointVenture Settings...";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 88);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(188, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Web 2.0 Settings...";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 59);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(188, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "ClickBank Search Settings...";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // buttonClickBankAccount
            // 
            this.buttonClickBankAccount.Location = new System.Drawing.Point(6, 30);
            this.buttonClickBankAccount.Name = "buttonClickBankAccount";
            this.buttonClickBankAccount.Size = new System.Drawing.Size(188, 23);
            this.buttonClickBankAccount.TabIndex = 0;
            this.buttonClickBankAccount.Text = "ClickBank Account Settings...";
            this.buttonClickBankAccount.UseVisualStyleBackColor = true;
            // 
            // formSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 364);
            this.Controls.Add(this.groupFuturePlugins);
            this.Controls.Add(this.groupPlugins);
            this.Controls.Add(this.groupToolbar);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.formSettings_Load);
            this.groupToolbar.ResumeLayout(false);
            this.groupToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxThreads)).EndInit();
            this.groupPlugins.ResumeLayout(false);
            this.groupFuturePlugins.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupToolbar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericMaxThreads;
        private System.Windows.Forms.Button buttonAccountSettings;
        private System.Windows.Forms.GroupBox groupPlugins;
        private System.Windows.Forms.Button buttonNewsSettings;
        private System.Windows.Forms.Button buttonWebStatsSettings;
        private System.Windows.Forms.Button buttonKeywordSearchSettings;
        private System.Windows.Forms.Button buttonAlexaSettings;
        private System.Windows.Forms.Button buttonInlinksSettings;
        private System.Windows.Forms.GroupBox groupFuturePlugins;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonClickBankAccount;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button buttonPagerankSettings;
        private System.Windows.Forms.Button buttonContent;
    }
}
