namespace TalneBex
{
    partial class formWordtrackerCaptcha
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
            this.textCaptchaText = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureCaptchaImage = new System.Windows.Forms.PictureBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCaptchaImage)).BeginInit();
            this.SuspendLayout();
            // 
            // textCaptchaText
            // 
            this.textCaptchaText.Location = new System.Drawing.Point(91, 150);
            this.textCaptchaText.Name = "textCaptchaText";
            this.textCaptchaText.Size = new System.Drawing.Size(126, 20);
            this.textCaptchaText.TabIndex = 1;
            this.textCaptchaText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCaptchaText_KeyPress);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(75, 188);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureCaptchaImage
            // 
            this.pictureCaptchaImage.Location = new System.Drawing.Point(35, 31);
            this.pictureCaptchaImage.Name = "pictureCaptchaImage";
            this.pictureCaptchaImage.Size = new System.Drawing.Size(236, 92);
            this.pictureCaptchaImage.TabIndex = 3;
            this.pictureCaptchaImage.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(156, 188);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // formWordtrackerCaptcha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 223);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.pictureCaptchaImage);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textCaptchaText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formWordtrackerCaptcha";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WordTracker Verification";
            ((System.ComponentModel.ISupportInitialize)(this.pictureCaptchaImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textCaptchaText;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.PictureBox pictureCaptchaImage;
        private System.Windows.Forms.Button buttonCancel;
    }
}
