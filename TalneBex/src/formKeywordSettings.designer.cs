namespace TalneBex
{
    partial class formKeywordSettings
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkboxDiaplayOnToolbar = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.checkboxWordtrackerFree = new System.Windows.Forms.CheckBox();
            this.checkboxWordtrackerFull = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textWordtrackerUsername = new System.Windows.Forms.TextBox();
            this.textWordtrackerPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkboxCalvoLio = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkboxDiaplayOnToolbar
            // 
            this.checkboxDiaplayOnToolbar.AutoSize = true;
            this.checkboxDiaplayOnToolbar.Location = new System.Drawing.Point(28, 26);
            this.checkboxDiaplayOnToolbar.Name = "checkboxDiaplayOnToolbar";
            this.checkboxDiaplayOnToolbar.Size = new System.Drawing.Size(228, 17);
            this.checkboxDiaplayOnToolbar.TabIndex = 0;
            this.checkboxDiaplayOnToolbar.Text = "Display Keywords && Bids button on Toolbar";
            this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(49, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 46);
            this.label1.TabIndex = 2;
            this.label1.Text = "If unchecked, the Keywords && Bids button will be removed from the toolbar. You c" +
                "an always re-enable it from the toolbar general settings.";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(235, 256);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(316, 256);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Default Keyword Source:";
            // 
            // checkboxWordtrackerFree
            // 
            this.checkboxWordtrackerFree.AutoSize = true;
            this.checkboxWordtrackerFree.Location = new System.Drawing.Point(28, 127);
            this.checkboxWordtrackerFree.Name = "checkboxWordtrackerFree";
            this.checkboxWordtrackerFree.Size = new System.Drawing.Size(120, 17);
            this.checkboxWordtrackerFree.TabIndex = 9;
            this.checkboxWordtrackerFree.Text = "WordTracker FREE";
            this.checkboxWordtrackerFree.UseVisualStyleBackColor = true;
            this.checkboxWordtrackerFree.Click += new System.EventHandler(this.checkboxWordtrackerFree_Click);
            // 
            // checkboxWordtrackerFull
            // 
            this.checkboxWordtrackerFull.AutoSize = true;
            this.checkboxWordtrackerFull.Location = new System.Drawing.Point(28, 150);
            this.checkboxWordtrackerFull.Name = "checkboxWordtrackerFull";
            this.checkboxWordtrackerFull.Size = new System.Drawing.Size(118, 17);
            this.checkboxWordtrackerFull.TabIndex = 10;
            this.checkboxWordtrackerFull.Text = "WordTracker FULL";
            this.checkboxWordtrackerFull.UseVisualStyleBackColor = true;
            this.checkboxWordtrackerFull.Click += new System.EventHandler(this.checkboxWordtrackerFull_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(47, 174);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Username:";
            // 
            // textWordtrackerUsername
            // 
            this.textWordtrackerUsername.Location = new System.Drawing.Point(111, 171);
            this.textWordtrackerUsername.Name = "textWordtrackerUsername";
            this.textWordtrackerUsername.Size = new System.Drawing.Size(100, 20);
            this.textWordtrackerUsername.TabIndex = 12;
            // 
            // textWordtrackerPassword
            // 
            this.textWordtrackerPassword.Location = new System.Drawing.Point(285, 171);
            this.textWordtrackerPassword.Name = "textWordtrackerPassword";
            this.textWordtrackerPassword.Size = new System.Drawing.Size(100, 20);
            this.textWordtrackerPassword.TabIndex = 14;
            this.textWordtrackerPassword.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(223, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Password:";
            // 
            // checkboxCalvoLio
            // 
            this.checkboxCalvoLio.AutoSize = true;
            this.checkboxCalvoLio.Enabled = false;
            this.checkboxCalvoLio.Location = new System.Drawing.Point(27, 197);
            this.checkboxCalvoLio.Name = "checkboxCalvoLio";
            this.checkboxCalvoLio.Size = new System.Drawing.Size(126, 17);
            this.checkboxCalvoLio.TabIndex = 15;
            this.checkboxCalvoLio.Text = "CalvoLio Database";
            this.checkboxCalvoLio.UseVisualStyleBackColor = true;
            this.checkboxCalvoLio.Click += new System.EventHandler(this.checkboxCalvoLio_Click);
            // 
            // formKeywordSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 291);
            this.Controls.Add(this.checkboxCalvoLio);
            this.Controls.Add(this.textWordtrackerPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textWordtrackerUsername);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkboxWordtrackerFull);
            this.Controls.Add(this.checkboxWordtrackerFree);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkboxDiaplayOnToolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formKeywordSettings";
            this.Text = "Keywords & Bids Settings";
            this.Load += new System.EventHandler(this.formKeywordsSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkboxDiaplayOnToolbar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkboxWordtrackerFree;
        private System.Windows.Forms.CheckBox checkboxWordtrackerFull;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textWordtrackerUsername;
        private System.Windows.Forms.TextBox textWordtrackerPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkboxCalvoLio;
    }
}
