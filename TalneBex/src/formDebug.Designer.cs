namespace TalneBex
{
    partial class formDebug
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
            this.listThreads = new System.Windows.Forms.ListBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listThreads
            // 
            this.listThreads.FormattingEnabled = true;
            this.listThreads.Location = new System.Drawing.Point(12, 12);
            this.listThreads.Name = "listThreads";
            this.listThreads.Size = new System.Drawing.Size(665, 368);
            this.listThreads.TabIndex = 0;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(602, 391);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this.buttonRefresh.TabIndex = 1;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // formDebug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(689, 426);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.listThreads);
            this.Name = "formDebug";
            this.Text = "formDebug";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listThreads;
        private System.Windows.Forms.Button buttonRefresh;
    }
}
