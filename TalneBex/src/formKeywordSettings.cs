/*
 * Edits the keyword settings held in the static CKeywordSettings. On load it copies the toolbar
 * flag and the Wordtracker credentials into the controls. The three source checkboxes act as a
 * single choice, which is kept in m_sKeywordEngine. Save writes every control and that choice back
 * before closing; Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;
using libSystem;

namespace TalneBex
{
    public partial class formKeywordSettings : Form
    {
        /// <summary>
        /// Read once at construction; clicks change it, and only Save stores it back.
        /// </summary>
        private string m_sKeywordEngine = CKeywordSettings.sCurrentKeywordEngine;

        public formKeywordSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If reading the settings throws, the error goes to CExceptionsDrain and the controls
        /// after the failing line stay unset.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            try
            {
                checkboxDiaplayOnToolbar.Checked = CKeywordSettings.bDisplayOnToolbar;
                textWordtrackerUsername.Text = CKeywordSettings.sWordtrackerUsername;
                textWordtrackerPassword.Text = CKeywordSettings.sWordtrackerPassword;
                UpdateControlDisplay();
            }
            catch (Exception ex)
            {
                CExceptionsDrain.OnException(ex);
            }
        }

        private void UpdateSettingsFromControls()
        {
            try
            {
                CKeywordSettings.bDisplayOnToolbar = checkboxDiaplayOnToolbar.Checked;
                CKeywordSettings.sWordtrackerUsername = textWordtrackerUsername.Text;
                CKeywordSettings.sWordtrackerPassword = textWordtrackerPassword.Text;
                // The engine is taken from the field, not from the checkboxes.
                CKeywordSettings.sCurrentKeywordEngine = m_sKeywordEngine;
            }
            catch (Exception ex)
            {
                CExceptionsDrain.OnException(ex);
            }
        }

        private void UpdateControlDisplay()
        {
            // Each known name checks only its own box and clears the other two; an unknown name
            // leaves all three as they are. A checkbox toggles itself before raising Click, so
            // clicking the selected one again gets it checked again here.
            switch (m_sKeywordEngine)
            {
                case "WordTracker Free":
                    checkboxWordtrackerFree.Checked = true;
                    checkboxWordtrackerFull.Checked = false;
                    checkboxCalvoLio.Checked = false;
                    break;
                case "WordTracker Full":
                    checkboxWordtrackerFree.Checked = false;
                    checkboxWordtrackerFull.Checked = true;
                    checkboxCalvoLio.Checked = false;
                    break;
                case "CalvoLio":
                    checkboxWordtrackerFree.Checked = false;
                    checkboxWordtrackerFull.Checked = false;
                    checkboxCalvoLio.Checked = true;
                    break;
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            UpdateSettingsFromControls();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void formKeywordsSettings_Load(object sender, EventArgs e)
        {
            UpdateControlsFromSettings();
            // Called a second time so the source boxes show the choice even when reading the
            // settings throws before the first call.
            UpdateControlDisplay();
        }

        private void checkboxWordtrackerFree_Click(object sender, EventArgs e)
        {
            m_sKeywordEngine = "WordTracker Free";
            UpdateControlDisplay();
        }

        private void checkboxWordtrackerFull_Click(object sender, EventArgs e)
        {
            m_sKeywordEngine = "WordTracker Full";
            UpdateControlDisplay();
        }

        private void checkboxCalvoLio_Click(object sender, EventArgs e)
        {
            m_sKeywordEngine = "CalvoLio";
            UpdateControlDisplay();
        }
    }
}
