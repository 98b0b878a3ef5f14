/*
 * Edits the Inlinks display settings read and written through CYahooInlinksSettings. On load the
 * controls are filled from those settings, then enabled or disabled by UpdateControlDisplay; each
 * click on either checkbox repeats that step. Save copies the control values back to the settings
 * before closing, and Cancel closes without writing, so no setting changes until Save.
 */
using System;
using System.Windows.Forms;

namespace TalneBex
{
    public partial class formYahooInlinksSettings : Form
    {
        public formYahooInlinksSettings()
        {
            InitializeComponent();
        }


        private void UpdateControlsFromSettings()
        {
            try
            {
                checkboxDiaplayOnToolbar.Checked = CYahooInlinksSettings.bDisplayOnToolbar;
                checkboxDiaplayOnDom.Checked = CYahooInlinksSettings.bDisplayOnDom;

                // An option string other than these three leaves every radio button unchecked.
                switch (CYahooInlinksSettings.sDisplayOnDomOption)
                {
                    case "Always":
                        radioDisplayOnDom_Always.Checked = true;
                        break;

                    case "On Demand":
                        radioDisplayOnDom_OnDemand.Checked = true;
                        break;

                    case "Never":
                        radioDisplayOnDom_Never.Checked = true;
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions are passed to the drain and swallowed, so the form still opens with
                // whatever controls were set before the failure.
                libSystem.CExceptionsDrain.OnException(e);
            }
        }


        private void UpdateSettingsFromControls()
        {
            try
            {
                CYahooInlinksSettings.bDisplayOnToolbar = checkboxDiaplayOnToolbar.Checked;
                CYahooInlinksSettings.bDisplayOnDom = checkboxDiaplayOnDom.Checked;

                // The radio buttons are hidden by the designer but are still saved; if none is
                // checked, the stored option is left unchanged.
                if (radioDisplayOnDom_Always.Checked) 
                    CYahooInlinksSettings.sDisplayOnDomOption = "Always";

                else if (radioDisplayOnDom_OnDemand.Checked)
                    CYahooInlinksSettings.sDisplayOnDomOption = "On Demand";
                
                else if (radioDisplayOnDom_Never.Checked)
                    CYahooInlinksSettings.sDisplayOnDomOption = "Never";
            }
            catch (Exception e)
            {
                libSystem.CExceptionsDrain.OnException(e);
            }
        }


        private void UpdateControlDisplay()
        {
            // Unchecking the toolbar box disables the search-results box but keeps its Checked
            // value, which Save still writes.
            if (checkboxDiaplayOnToolbar.Checked)
                checkboxDiaplayOnDom.Enabled = true;
            else
                checkboxDiaplayOnDom.Enabled = false;

            // The radio buttons are enabled only when the search-results box is both enabled and
            // checked; for example, toolbar checked and results unchecked disables all three.
            if ((!checkboxDiaplayOnDom.Enabled) || (!checkboxDiaplayOnDom.Checked))
            {
                radioDisplayOnDom_Always.Enabled = false;
                radioDisplayOnDom_Never.Enabled = false;
                radioDisplayOnDom_OnDemand.Enabled = false;
            }
            else
            {
                radioDisplayOnDom_Always.Enabled = true;
                radioDisplayOnDom_Never.Enabled = true;
                radioDisplayOnDom_OnDemand.Enabled = true;
            }
        }


        private void formYahooInlinksSettings_Load(object sender, EventArgs e)
        {
            // The controls must be filled first, because UpdateControlDisplay reads their Checked
            // values.
            UpdateControlsFromSettings();
            UpdateControlDisplay();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            UpdateSettingsFromControls();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The checkbox has already toggled Checked when Click is raised, so the display follows
        /// the new state.
        /// </summary>
        private void checkboxDiaplayOnToolbar_Click(object sender, EventArgs e)
        {
            UpdateControlDisplay();
        }

        private void checkboxDiaplayOnDom_Click(object sender, EventArgs e)
        {
            UpdateControlDisplay();
        }
    }
}
