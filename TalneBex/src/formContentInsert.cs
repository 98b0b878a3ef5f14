/*
 * A modal dialog that collects an article title and body and, on OK, packs them into a CArticle
 * exposed through oArticle. Each button handler only sets DialogResult, which ends a modal
 * display, so a caller shows the form modally and reads oArticle when the result is OK.
 */
using System;
using libSystem.Web.Content;
using System.Windows.Forms;

namespace TalneBex
{
    /// <summary>
    /// Dialog for writing an article; after OK, oArticle holds the result.
    /// </summary>
    public class formContentInsert : Form
    {
        private TextBox textTitle;
        private Label labelTitle;
        private RichTextBox rtbArticle;
        /// <summary>
        /// Stays null after Cancel or a closed window; if the form is shown again, it keeps the
        /// value from the previous OK.
        /// </summary>
        private CArticle m_oArticle = null;

        public formContentInsert()
        {
            this.InitializeComponent();
        }

        public CArticle oArticle
        {
            get { return m_oArticle; }
        }

        private System.ComponentModel.IContainer components = null;
        private Button buttonCancel;
        private Button buttonOK;

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Ending the dialog, not closing it, keeps the form and its text for the caller to read.
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The title is trimmed but the body is kept as typed. oArticle stays null until OK is
            // pressed.
            m_oArticle = new CArticle(this.textTitle.Text.Trim(), this.rtbArticle.Text);
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out every control at a fixed position, with the title box and body sharing one
        /// Arial font; the Fixed3D border and no maximize box keep the 586x556 client area at that
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.textTitle = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.rtbArticle = new System.Windows.Forms.RichTextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textTitle
            // 
            this.textTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTitle.Location = new System.Drawing.Point(48, 12);
            this.textTitle.Name = "textTitle";
            this.textTitle.Size = new System.Drawing.Size(529, 22);
            this.textTitle.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 15);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(30, 13);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Title:";
            // 
            // rtbArticle
            // 
            this.rtbArticle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbArticle.Location = new System.Drawing.Point(12, 38);
            this.rtbArticle.Name = "rtbArticle";
            this.rtbArticle.Size = new System.Drawing.Size(565, 484);
            this.rtbArticle.TabIndex = 2;
            this.rtbArticle.Text = "";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(502, 528);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(421, 528);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // formContentInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 556);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.rtbArticle);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formContentInsert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insert Article";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
