using System;
using System.Windows.Forms;

namespace TalneBex
{
    public partial class formSettings : Form
    {
        /// <summary>
        /// Set through oToolbar by whoever opens this form; every plug-in settings button calls
        /// through it.
        /// </summary>
        private IEToolbar m_oToolbar = null;
        public formSettings()
        {
            InitializeComponent();
        }
        
        public IEToolbar oToolbar
        {
            set
            {
                m_oToolbar = value;
            }
        }

        /// <summary>
        /// Saves the thread limit, then always closes, even when the save fails.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // A failed save is ignored and leaves the previous limit in place.
                    CToolbarSettings.iMaximumThreads = Convert.ToInt32(numericMaxThreads.Value);
                }
                catch
                {
                }
            }
            finally
            {
                Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies the current thread limit into the spinner. If the stored value is outside the
        /// spinner's range, the assignment throws, the error is ignored, and the default value
        /// stays.
        /// </summary>
        private void formSettings_Load(object sender, EventArgs e)
        {
            try
            {
                numericMaxThreads.Value = CToolbarSettings.iMaximumThreads;
            }
            catch
            {
            }
        }

        private void buttonInlinksSettings_Click(object sender, EventArgs e)
        {
            m_oToolbar.YahooInlinksSettingsForm();
        }

        private void buttonAlexaSettings_Click(object sender, EventArgs e)
        {
            m_oToolbar.AlexaSettingsForm();
        }

        private void buttonKeywordSearchSettings_Click(object sender, EventArgs e)
        {
            m_oToolbar.KeywordsSettingsForm();
        }

        private void buttonWebStatsSettings_Click(object sender, EventArgs e)
        {
            m_oToolbar.WebStatsSettingsForm();
        }

        private void buttonAccountSettings_Click(object sender, EventArgs e)
        {
            // A false return means the account window is already open, so the user gets a warning
            // instead of a second window.
            if (!m_oToolbar.AccountSettingsForm())
                MessageBox.Show("The account settings window is already open", "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void buttonNewsSettings_Click(object sender, EventArgs e)
        {
            m_oToolbar.NewsSettingsForm();
        }

        private void buttonPagerankSettings_Click(object sender, EventArgs e)
        {
            m_oToolbar.GooglePagerankSettingsForm();
        }

        private void buttonContent_Click(object sender, EventArgs e)
        {
            m_oToolbar.ContentWizardSettingsForm();
        }
    }
}
