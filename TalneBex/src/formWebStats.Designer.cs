namespace TalneBex
{
	partial class formWebStats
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
			this.listStats = new System.Windows.Forms.ListView();
			this.columnLink = new System.Windows.Forms.ColumnHeader();
			this.columnToday = new System.Windows.Forms.ColumnHeader();
			this.columnYesterday = new System.Windows.Forms.ColumnHeader();
			this.columnTotal = new System.Windows.Forms.ColumnHeader();
			this.labelLegend = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listStats
			// 
			this.listStats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnLink,
			this.columnToday,
			this.columnYesterday,
			this.columnTotal});
			this.listStats.FullRowSelect = true;
			this.listStats.Location = new System.Drawing.Point(12, 12);
			this.listStats.Name = "listStats";
			this.listStats.Size = new System.Drawing.Size(520, 220);
			this.listStats.TabIndex = 0;
			this.listStats.UseCompatibleStateImageBehavior = false;
			this.listStats.View = System.Windows.Forms.View.Details;
			// 
			// columnLink
			// 
			this.columnLink.Text = "Link";
			this.columnLink.Width = 160;
			// 
			// columnToday
			// 
			this.columnToday.Text = "Today";
			this.columnToday.Width = 115;
			// 
			// columnYesterday
			// 
			this.columnYesterday.Text = "Yesterday";
			this.columnYesterday.Width = 115;
			// 
			// columnTotal
			// 
			this.columnTotal.Text = "Total";
			this.columnTotal.Width = 115;
			// 
			// labelLegend
			// 
			this.labelLegend.Location = new System.Drawing.Point(12, 238);
			this.labelLegend.Name = "labelLegend";
			this.labelLegend.Size = new System.Drawing.Size(520, 17);
			this.labelLegend.TabIndex = 1;
			this.labelLegend.Text = "Raw clicks / Unique clicks / Conversions";
			// 
			// labelStatus
			// 
			this.labelStatus.ForeColor = System.Drawing.Color.Red;
			this.labelStatus.Location = new System.Drawing.Point(12, 262);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(430, 23);
			this.labelStatus.TabIndex = 2;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(457, 262);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// formWebStats
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(544, 297);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelLegend);
			this.Controls.Add(this.listStats);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formWebStats";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Web Stats";
			this.Load += new System.EventHandler(this.formWebStats_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formWebStats_FormClosed);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListView listStats;
		private System.Windows.Forms.ColumnHeader columnLink;
		private System.Windows.Forms.ColumnHeader columnToday;
		private System.Windows.Forms.ColumnHeader columnYesterday;
		private System.Windows.Forms.ColumnHeader columnTotal;
		private System.Windows.Forms.Label labelLegend;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button buttonClose;
	}
}
