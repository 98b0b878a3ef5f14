/*
 * Shows a captcha image loaded from a URL and collects the text the user types. Both Show
 * overloads load the image into the picture box before opening the form, so it is already in place
 * when the window appears. OK stores the trimmed text in sCaptchaText and Cancel sets bCancel; the
 * caller reads these after the dialog ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalneBex
{
    public partial class formWordtrackerCaptcha : Form
    {
        public formWordtrackerCaptcha()
        {
            InitializeComponent();
        }


        public void Show(string a_sCaptchaImageUrl)
        {
            UploadCaptchaImage(a_sCaptchaImageUrl);
            base.Show();
        }


        public void ShowDialog(string a_sCaptchaImageUrl)
        {
            UploadCaptchaImage(a_sCaptchaImageUrl);
            base.ShowDialog();
        }


        private void UploadCaptchaImage(string a_sCaptchaImageUrl)
        {
            pictureCaptchaImage.Image = libSystem.csHttp.GetImageFromURL(a_sCaptchaImageUrl);
        }


        private string m_sCaptchaText = string.Empty;
        public string sCaptchaText { get { return m_sCaptchaText; } }


        /// <summary>
        /// Only the Cancel button sets this, so closing the window any other way leaves it false
        /// and sCaptchaText empty.
        /// </summary>
        private bool m_bCancel = false;
        public bool bCancel { get { return m_bCancel; } }
        

        /// <summary>
        /// Ending the dialog through its DialogResult, not Close, keeps the form alive so the caller
        /// can still read sCaptchaText and bCancel.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_sCaptchaText = textCaptchaText.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void textCaptchaText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the text box acts like clicking OK.
            if (e.KeyChar == '\r')
                buttonOK.PerformClick();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_bCancel = true;
            DialogResult = DialogResult.Cancel;
        }

    }
}
