namespace TalneBex
{
	partial class formAffiliateAds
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
			this.wbAds = new System.Windows.Forms.WebBrowser();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// wbAds
			// 
			this.wbAds.Location = new System.Drawing.Point(12, 12);
			this.wbAds.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbAds.Name = "wbAds";
			this.wbAds.Size = new System.Drawing.Size(260, 400);
			this.wbAds.TabIndex = 0;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(197, 420);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// formAffiliateAds
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(284, 455);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.wbAds);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "formAffiliateAds";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Editor's Picks";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.WebBrowser wbAds;
		private System.Windows.Forms.Button buttonClose;
	}
}
