/*
 * Dialog that edits the two news settings held in CNewsSettings: whether news shows on the toolbar
 * and the minutes between updates. On load it copies the stored values into the controls, then
 * sets whether the minutes box is enabled. Save writes the controls back and closes, while Cancel
 * closes without writing anything. The minutes box is usable only while the display checkbox is
 * ticked, and the click handler keeps the two in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using libSystem;

namespace TalneBex
{
    public class formNewsSettings : Form
    {
        private CheckBox checkboxDiaplayOnToolbar;
        private Label label1;
        private Button buttonSave;
        private Button buttonCancel;
        private NumericUpDown numericTimeBetweenUpdates;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public formNewsSettings()
        {
            InitializeComponent();
        }

        #region Helpers
        /// <summary>
        /// If the stored minutes fall outside the box's range of 0 to 60, assigning Value throws;
        /// the exception goes to CExceptionsDrain, and the checkbox, set first, keeps its new
        /// state.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            try
            {
                checkboxDiaplayOnToolbar.Checked = CNewsSettings.bDisplayOnToolbar;
                numericTimeBetweenUpdates.Value = CNewsSettings.iMinutesBetweenUpdates;
            }
            catch (Exception ex) { CExceptionsDrain.OnException(ex); }
        }

        /// <summary>
        /// The minutes are saved even while the box is disabled, so the last value survives turning
        /// news off.
        /// </summary>
        private void UpdateSettingsFromControls()
        {
            try
            {
                CNewsSettings.bDisplayOnToolbar = checkboxDiaplayOnToolbar.Checked;
                CNewsSettings.iMinutesBetweenUpdates = System.Convert.ToInt32(numericTimeBetweenUpdates.Value);
            }
            catch (Exception ex) { CExceptionsDrain.OnException(ex); }
        }

        /// <summary>
        /// Run on load and after each checkbox click; Click fires after Checked has toggled, so the
        /// enabled state follows the new tick.
        /// </summary>
        private void UpdateControlDisplay()
        {
            if (checkboxDiaplayOnToolbar.Checked == true)
                numericTimeBetweenUpdates.Enabled = true;
            else
                numericTimeBetweenUpdates.Enabled = false;
        }
        #endregion

        #region Event Handlers
        private void formNewsSettings_Load(object sender, EventArgs e)
        {
            UpdateControlsFromSettings();
            UpdateControlDisplay();
        }

        /// <summary>
        /// Settings are written before the form closes; any other way of closing leaves
        /// CNewsSettings untouched.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            UpdateSettingsFromControls();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkboxDiaplayOnToolbar_Click(object sender, EventArgs e)
        {
            UpdateControlDisplay();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.numericTimeBetweenUpdates = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeBetweenUpdates)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxDiaplayOnToolbar
            // 
            this.checkboxDiaplayOnToolbar.AutoSize = true;
            this.checkboxDiaplayOnToolbar.Location = new System.Drawing.Point(28, 26);
            this.checkboxDiaplayOnToolbar.Name = "checkboxDiaplayOnToolbar";
            this.checkboxDiaplayOnToolbar.Size = new System.Drawing.Size(144, 17);
            this.checkboxDiaplayOnToolbar.TabIndex = 0;
            this.checkboxDiaplayOnToolbar.Text = "Display News on Toolbar";
            this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
            this.checkboxDiaplayOnToolbar.Click += new System.EventHandler(this.checkboxDiaplayOnToolbar_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(46, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 46);
            this.label1.TabIndex = 2;
            this.label1.Text = "If unchecked, the News text && button will be removed from the toolbar. You can " +
                "always re-enable it from the toolbar general settings.";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(220, 150);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(301, 150);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // numericTimeBetweenUpdates
            // 
            this.numericTimeBetweenUpdates.Location = new System.Drawing.Point(178, 103);
            this.numericTimeBetweenUpdates.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericTimeBetweenUpdates.Name = "numericTimeBetweenUpdates";
            this.numericTimeBetweenUpdates.Size = new System.Drawing.Size(58, 20);
            this.numericTimeBetweenUpdates.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Time between updates:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(242, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Minutes";
            // 
            // formNewsSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 185);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericTimeBetweenUpdates);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkboxDiaplayOnToolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formNewsSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "News Settings";
            this.Load += new System.EventHandler(this.formNewsSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeBetweenUpdates)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
