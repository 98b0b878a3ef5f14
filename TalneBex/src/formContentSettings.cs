/*
 * Small dialog with one checkbox that mirrors CContentSettings.bDisplayOnToolbar. Load copies the
 * setting into the checkbox. Save writes the checkbox back and closes, while Cancel closes without
 * writing. Exceptions in either copy step are passed to CExceptionsDrain instead of escaping the
 * event handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mshtml;
using ObroVik.IE;
using libSystem;
using IxtaRen;

namespace TalneBex
{
    /// <summary>
    /// This is simple form to set settings for the Content Wizard module.
    /// </summary>
    public class formContentSettings : Form
    {
        private CheckBox checkboxDiaplayOnToolbar;
        private Label label1;
        private Button buttonSave;
        private Button buttonCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor only builds the controls, and the setting is copied into them later, in
        /// the Load handler.
        /// </summary>
        public formContentSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        ///			Updates the controls from the settings of the module.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            try
            {
                // If reading the setting throws, the checkbox keeps its designer state, which is
                // unchecked because InitializeComponent never sets Checked.
                this.checkboxDiaplayOnToolbar.Checked = CContentSettings.bDisplayOnToolbar;
            }
            catch (Exception oEx) { CExceptionsDrain.OnException(oEx); }
        }

        /// <summary>
        ///			Updates the settings of the Content module from the controls.
        /// </summary>
        private void UpdateSettingsFromControls()
        {
            try
            {
                // A failed write is only logged, and the Save handler still closes the form.
                CContentSettings.bDisplayOnToolbar = this.checkboxDiaplayOnToolbar.Checked;
            }
            catch (Exception oEx) { CExceptionsDrain.OnException(oEx); }
        }


        private void formContentSettings_Load(object sender, EventArgs e)
        {
            this.UpdateControlsFromSettings();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The checkbox is read and stored before Close is called.
            this.UpdateSettingsFromControls();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the settings untouched and sets no DialogResult.
            this.Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Nothing in InitializeComponent assigns components, so this check stops Dispose from
            // calling a null reference.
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
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkboxDiaplayOnToolbar
            // 
            this.checkboxDiaplayOnToolbar.AutoSize = true;
            this.checkboxDiaplayOnToolbar.Location = new System.Drawing.Point(28, 26);
            this.checkboxDiaplayOnToolbar.Name = "checkboxDiaplayOnToolbar";
            this.checkboxDiaplayOnToolbar.Size = new System.Drawing.Size(223, 17);
            this.checkboxDiaplayOnToolbar.TabIndex = 0;
            this.checkboxDiaplayOnToolbar.Text = "Display Content Wizard button on Toolbar";
            this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(49, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 46);
            this.label1.TabIndex = 2;
            this.label1.Text = "If unchecked, the content wizard button will be removed from the toolbar. You can" +
                " always re-enable it from the toolbar general settings.";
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
            // formContentSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 177);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkboxDiaplayOnToolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formContentSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Content Wizard Settings";
            this.Load += new System.EventHandler(this.formContentSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
