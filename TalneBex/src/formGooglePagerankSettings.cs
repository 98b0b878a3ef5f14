/*
 * Shows a small dialog that edits the shared display options held in static fields of
 * CGooglePagerankSettings. On load, the controls are filled from those fields and their enabled
 * states are worked out. Clicks on the checkboxes re-run that enabled-state logic. The fields are
 * written back only when Save is pressed; Cancel just closes, so every edit made in the dialog is
 * dropped. Exceptions while copying values in either direction are passed to CExceptionsDrain
 * instead of escaping the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using libSystem;

namespace TalneBex
{
    public class formGooglePagerankSettings : Form
    {
        private System.Windows.Forms.CheckBox checkboxDiaplayOnToolbar;
        private System.Windows.Forms.CheckBox checkboxDiaplayOnDom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioDisplayOnDom_Always;
        private System.Windows.Forms.RadioButton radioDisplayOnDom_OnDemand;
        private System.Windows.Forms.RadioButton radioDisplayOnDom_Never;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;

        public formGooglePagerankSettings()
        {
            InitializeComponent();
        }
        #region local methods
        /// <summary>
        /// Copies the stored flags and option text into the controls. The option is matched by
        /// exact, case-sensitive text.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            try
            {
                checkboxDiaplayOnToolbar.Checked = CGooglePagerankSettings.bDisplayOnToolbar;
                checkboxDiaplayOnDom.Checked = CGooglePagerankSettings.bDisplayOnDom;

                // An option string other than the three listed leaves the radio buttons as the
                // designer set them, with none checked.
                switch (CGooglePagerankSettings.sDisplayOnDomOption)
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
            catch (Exception oEX)
            {
                CExceptionsDrain.OnException(oEX);
            }
        }

        /// <summary>
        /// Writes the controls back into the shared settings. Only the Save button calls it.
        /// </summary>
        private void UpdateSettingsFromControls()
        {
            try
            {
                CGooglePagerankSettings.bDisplayOnToolbar = checkboxDiaplayOnToolbar.Checked;
                CGooglePagerankSettings.bDisplayOnDom = checkboxDiaplayOnDom.Checked;

                // If no radio button is checked, the stored option text keeps its previous value
                // rather than being cleared.
                if (radioDisplayOnDom_Always.Checked)
                    CGooglePagerankSettings.sDisplayOnDomOption = "Always";
                else if (radioDisplayOnDom_OnDemand.Checked)
                    CGooglePagerankSettings.sDisplayOnDomOption = "On Demand";
                else if (radioDisplayOnDom_Never.Checked)
                    CGooglePagerankSettings.sDisplayOnDomOption = "Never";
            }
            catch (Exception oEX)
            {
                CExceptionsDrain.OnException(oEX);
            }
        }

        /// <summary>
        /// Enables the search-results checkbox only while the toolbar checkbox is checked.
        /// Disabling it does not change its Checked value, so a stored true survives and is saved
        /// as is.
        /// </summary>
        private void UpdateControlDisplay()
        {
            if (checkboxDiaplayOnToolbar.Checked)
                checkboxDiaplayOnDom.Enabled = true;
            else
                checkboxDiaplayOnDom.Enabled = false;

            // The three radio buttons are usable only when the search-results checkbox is both
            // enabled and checked. For example, toolbar unchecked and search-results checked still
            // disables them.
            if (!checkboxDiaplayOnDom.Enabled || !checkboxDiaplayOnDom.Checked)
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
        #endregion
        #region event handlers
        /// <summary>
        /// Filling the controls must come first, because setting Checked in code raises no Click
        /// event and the enabled states would otherwise reflect the designer defaults.
        /// </summary>
        private void formGooglePagerankSettings_Load(object sender, EventArgs e)
        {
            UpdateControlsFromSettings();
            UpdateControlDisplay();
        }

        /// <summary>
        /// Save copies the values first and then closes, so the settings are updated before the
        /// caller resumes.
        /// </summary>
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
        /// A CheckBox toggles its Checked value before raising Click, so the recomputation sees the
        /// new state, whether from a mouse click or the space key.
        /// </summary>
        private void checkboxDiaplayOnToolbar_Click(object sender, EventArgs e)
        {
            UpdateControlDisplay();
        }

        private void checkboxDiaplayOnDom_Click(object sender, EventArgs e)
        {
            UpdateControlDisplay();
        }
        #endregion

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
            this.checkboxDiaplayOnToolbar = new System.Windows.Forms.CheckBox();
            this.checkboxDiaplayOnDom = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioDisplayOnDom_Always = new System.Windows.Forms.RadioButton();
            this.radioDisplayOnDom_OnDemand = new System.Windows.Forms.RadioButton();
            this.radioDisplayOnDom_Never = new System.Windows.Forms.RadioButton();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkboxDiaplayOnToolbar
            // 
            this.checkboxDiaplayOnToolbar.AutoSize = true;
            this.checkboxDiaplayOnToolbar.Location = new System.Drawing.Point(28, 26);
            this.checkboxDiaplayOnToolbar.Name = "checkboxDiaplayOnToolbar";
            this.checkboxDiaplayOnToolbar.Size = new System.Drawing.Size(163, 17);
            this.checkboxDiaplayOnToolbar.TabIndex = 0;
            this.checkboxDiaplayOnToolbar.Text = "Display Pagerank on Toolbar";
            this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
            this.checkboxDiaplayOnToolbar.Click += new System.EventHandler(this.checkboxDiaplayOnToolbar_Click);
            // 
            // checkboxDiaplayOnDom
            // 
            this.checkboxDiaplayOnDom.AutoSize = true;
            this.checkboxDiaplayOnDom.Location = new System.Drawing.Point(28, 104);
            this.checkboxDiaplayOnDom.Name = "checkboxDiaplayOnDom";
            this.checkboxDiaplayOnDom.Size = new System.Drawing.Size(199, 17);
            this.checkboxDiaplayOnDom.TabIndex = 1;
            this.checkboxDiaplayOnDom.Text = "Display Pagerank on Search Results";
            this.checkboxDiaplayOnDom.UseVisualStyleBackColor = true;
            this.checkboxDiaplayOnDom.Click += new System.EventHandler(this.checkboxDiaplayOnDom_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(49, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 46);
            this.label1.TabIndex = 2;
            this.label1.Text = "If unchecked, the pagerank text && button will be removed from the toolbar. You ca" +
                "n always re-enable it from the toolbar general settings.";
            // 
            // radioDisplayOnDom_Always
            // 
            this.radioDisplayOnDom_Always.AutoSize = true;
            this.radioDisplayOnDom_Always.Location = new System.Drawing.Point(52, 127);
            this.radioDisplayOnDom_Always.Name = "radioDisplayOnDom_Always";
            this.radioDisplayOnDom_Always.Size = new System.Drawing.Size(58, 17);
            this.radioDisplayOnDom_Always.TabIndex = 3;
            this.radioDisplayOnDom_Always.TabStop = true;
            this.radioDisplayOnDom_Always.Text = "Always";
            this.radioDisplayOnDom_Always.UseVisualStyleBackColor = true;
            this.radioDisplayOnDom_Always.Visible = false;
            // 
            // radioDisplayOnDom_OnDemand
            // 
            this.radioDisplayOnDom_OnDemand.AutoSize = true;
            this.radioDisplayOnDom_OnDemand.Location = new System.Drawing.Point(52, 150);
            this.radioDisplayOnDom_OnDemand.Name = "radioDisplayOnDom_OnDemand";
            this.radioDisplayOnDom_OnDemand.Size = new System.Drawing.Size(82, 17);
            this.radioDisplayOnDom_OnDemand.TabIndex = 4;
            this.radioDisplayOnDom_OnDemand.TabStop = true;
            this.radioDisplayOnDom_OnDemand.Text = "On Demand";
            this.radioDisplayOnDom_OnDemand.UseVisualStyleBackColor = true;
            this.radioDisplayOnDom_OnDemand.Visible = false;
            // 
            // radioDisplayOnDom_Never
            // 
            this.radioDisplayOnDom_Never.AutoSize = true;
            this.radioDisplayOnDom_Never.Location = new System.Drawing.Point(52, 173);
            this.radioDisplayOnDom_Never.Name = "radioDisplayOnDom_Never";
            this.radioDisplayOnDom_Never.Size = new System.Drawing.Size(54, 17);
            this.radioDisplayOnDom_Never.TabIndex = 5;
            this.radioDisplayOnDom_Never.TabStop = true;
            this.radioDisplayOnDom_Never.Text = "Never";
            this.radioDisplayOnDom_Never.UseVisualStyleBackColor = true;
            this.radioDisplayOnDom_Never.Visible = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(220, 144);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(301, 144);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // formGooglePagerankSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 177);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.radioDisplayOnDom_Never);
            this.Controls.Add(this.radioDisplayOnDom_OnDemand);
            this.Controls.Add(this.radioDisplayOnDom_Always);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkboxDiaplayOnDom);
            this.Controls.Add(this.checkboxDiaplayOnToolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formGooglePagerankSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pagerank Settings";
            this.Load += new System.EventHandler(this.formGooglePagerankSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
