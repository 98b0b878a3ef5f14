/*
 * Shows a web-statistics error message passed in by the caller, together with options for the
 * plugin. Settings opens the web-statistics settings dialog modally. OK turns off the plugin's
 * toolbar display if the disable box is ticked, and then closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalneBex
{
	public class formWebStatsError : global::System.Windows.Forms.Form
	{
		private Button buttonOK;
		private CheckBox cbDisablePlugin;
		private Button buttonSettings;
		private Label labelErrorMessage;
		private CheckBox checkboxDontDisplayErrors;
		private Label label1;
		private Label label2;
		private IContainer components = null;

		public formWebStatsError(string a_sErrorMessage)
		{
			InitializeComponent();
			// The label exists only after InitializeComponent, so the message is set after that
			// call.
			labelErrorMessage.Text = a_sErrorMessage;
		}

		private void buttonSettings_Click(object sender, EventArgs e)
		{
			formWebStatsSettings		f = new formWebStatsSettings();
			f.ShowDialog();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The setting changes only through OK. Closing the window any other way leaves it
			// untouched.
			if (cbDisablePlugin.Checked) CWebStatsSettings.bDisplayOnToolbar = false;
			Close();
		}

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
			this.buttonOK = new Button();
			this.cbDisablePlugin = new CheckBox();
			this.buttonSettings = new Button();
			this.labelErrorMessage = new Label();
			this.checkboxDontDisplayErrors = new CheckBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new Point(271, 207);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// cbDisablePlugin
			// 
			this.cbDisablePlugin.AutoSize = true;
			this.cbDisablePlugin.Location = new Point(15, 197);
			this.cbDisablePlugin.Name = "cbDisablePlugin";
			this.cbDisablePlugin.Size = new Size(111, 17);
			this.cbDisablePlugin.TabIndex = 1;
			this.cbDisablePlugin.Text = "Disable this plugin";
			this.cbDisablePlugin.UseVisualStyleBackColor = true;
			// 
			// buttonSettings
			// 
			this.buttonSettings.Location = new Point(15, 118);
			this.buttonSettings.Name = "buttonSettings";
			this.buttonSettings.Size = new Size(75, 23);
			this.buttonSettings.TabIndex = 2;
			this.buttonSettings.Text = "Settings...";
			this.buttonSettings.UseVisualStyleBackColor = true;
			this.buttonSettings.Click += new EventHandler(this.buttonSettings_Click);
			// 
			// labelErrorMessage
			// 
			this.labelErrorMessage.AutoSize = true;
			this.labelErrorMessage.Location = new Point(12, 9);
			this.labelErrorMessage.Name = "labelErrorMessage";
			this.labelErrorMessage.Size = new Size(83, 13);
			this.labelErrorMessage.TabIndex = 3;
			this.labelErrorMessage.Text = "{Error Message}";
			// 
			// checkboxDontDisplayErrors
			// 
			this.checkboxDontDisplayErrors.AutoSize = true;
			this.checkboxDontDisplayErrors.Location = new Point(15, 147);
			this.checkboxDontDisplayErrors.Name = "checkboxDontDisplayErrors";
			this.checkboxDontDisplayErrors.Size = new Size(168, 17);
			this.checkboxDontDisplayErrors.TabIndex = 4;
			this.checkboxDontDisplayErrors.Text = "Don't display this plugin errors.";
			this.checkboxDontDisplayErrors.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(33, 167);
			this.label1.Name = "label1";
			this.label1.Size = new Size(224, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "(Can be re-displayed from the plugin's settings)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(33, 217);
			this.label2.Name = "label2";
			this.label2.Size = new Size(218, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "(Can be re-enabled from the plugin's settings)";
			// 
			// formWebStatsError
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(355, 242);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkboxDontDisplayErrors);
			this.Controls.Add(this.labelErrorMessage);
			this.Controls.Add(this.buttonSettings);
			this.Controls.Add(this.cbDisablePlugin);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formWebStatsError";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
