namespace TalneBex
{
	partial class formToolbarUpdate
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
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelCurrentVersion = new System.Windows.Forms.Label();
			this.labelNewerVersion = new System.Windows.Forms.Label();
			this.linkDownload = new System.Windows.Forms.LinkLabel();
			this.buttonDownload = new System.Windows.Forms.Button();
			this.buttonRemindLater = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMessage.Location = new System.Drawing.Point(12, 9);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(336, 23);
			this.labelMessage.TabIndex = 0;
			this.labelMessage.Text = "A new version of TalneBex is available.";
			// 
			// labelCurrentVersion
			// 
			this.labelCurrentVersion.Location = new System.Drawing.Point(12, 36);
			this.labelCurrentVersion.Name = "labelCurrentVersion";
			this.labelCurrentVersion.Size = new System.Drawing.Size(336, 17);
			this.labelCurrentVersion.TabIndex = 1;
			this.labelCurrentVersion.Text = "Installed version:";
			// 
			// labelNewerVersion
			// 
			this.labelNewerVersion.Location = new System.Drawing.Point(12, 56);
			this.labelNewerVersion.Name = "labelNewerVersion";
			this.labelNewerVersion.Size = new System.Drawing.Size(336, 17);
			this.labelNewerVersion.TabIndex = 2;
			this.labelNewerVersion.Text = "New version:";
			// 
			// linkDownload
			// 
			this.linkDownload.Location = new System.Drawing.Point(12, 80);
			this.linkDownload.Name = "linkDownload";
			this.linkDownload.Size = new System.Drawing.Size(336, 17);
			this.linkDownload.TabIndex = 3;
			this.linkDownload.TabStop = true;
			this.linkDownload.Text = "Download";
			this.linkDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDownload_LinkClicked);
			// 
			// buttonDownload
			// 
			this.buttonDownload.Location = new System.Drawing.Point(142, 110);
			this.buttonDownload.Name = "buttonDownload";
			this.buttonDownload.Size = new System.Drawing.Size(100, 23);
			this.buttonDownload.TabIndex = 4;
			this.buttonDownload.Text = "Download";
			this.buttonDownload.UseVisualStyleBackColor = true;
			this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
			// 
			// buttonRemindLater
			// 
			this.buttonRemindLater.Location = new System.Drawing.Point(248, 110);
			this.buttonRemindLater.Name = "buttonRemindLater";
			this.buttonRemindLater.Size = new System.Drawing.Size(100, 23);
			this.buttonRemindLater.TabIndex = 5;
			this.buttonRemindLater.Text = "Remind Me Later";
			this.buttonRemindLater.UseVisualStyleBackColor = true;
			this.buttonRemindLater.Click += new System.EventHandler(this.buttonRemindLater_Click);
			// 
			// formToolbarUpdate
			// 
			this.AcceptButton = this.buttonDownload;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 145);
			this.Controls.Add(this.buttonRemindLater);
			this.Controls.Add(this.buttonDownload);
			this.Controls.Add(this.linkDownload);
			this.Controls.Add(this.labelNewerVersion);
			this.Controls.Add(this.labelCurrentVersion);
			this.Controls.Add(this.labelMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formToolbarUpdate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TalneBex Update";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelCurrentVersion;
		private System.Windows.Forms.Label labelNewerVersion;
		private System.Windows.Forms.LinkLabel linkDownload;
		private System.Windows.Forms.Button buttonDownload;
		private System.Windows.Forms.Button buttonRemindLater;
	}
}
