/*
 * Edits the static Alexa display settings in a small dialog. On load, the settings are copied into
 * the controls, and then the enabled states are worked out. Clicking either checkbox recomputes
 * which controls are enabled. Save writes the controls back into the settings before closing, and
 * Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalneBex
{
	public class formAlexaSettings : global::System.Windows.Forms.Form
	{
		private CheckBox checkboxDiaplayOnToolbar;
		private CheckBox checkboxDiaplayOnDom;
		private Label label1;
		private RadioButton radioDisplayOnDom_Always;
		private RadioButton radioDisplayOnDom_OnDemand;
		private RadioButton radioDisplayOnDom_Never;
		private Button buttonSave;
		private Button buttonCancel;
		private IContainer components = null;

		public formAlexaSettings()
		{
			InitializeComponent();
		}

		private void formAlexaSettings_Load(object sender, EventArgs e)
		{
			UpdateControlsFromSettings();
			UpdateControlDisplay();
		}

		private void UpdateControlsFromSettings()
		{
			try
			{
				checkboxDiaplayOnToolbar.Checked		= CAlexaSettings.bDisplayOnToolbar;
				checkboxDiaplayOnDom.Checked			= CAlexaSettings.bDisplayOnDom;
				
				// An option string that matches none of the three cases leaves every radio button
				// unchecked.
				switch (CAlexaSettings.sDisplayOnDomOption)
				{
					case "Always":							radioDisplayOnDom_Always.Checked	= true;				break;
					case "On Demand":						radioDisplayOnDom_OnDemand.Checked	= true;				break;
					case "Never":							radioDisplayOnDom_Never.Checked		= true;				break;
				}
			}

			catch (Exception ex)
			{
				// If reading a setting throws, the drain is notified and the controls after that
				// point keep their designer defaults.
				libSystem.CExceptionsDrain.OnException(ex);
			}
		}

		private void UpdateSettingsFromControls()
		{
			try
			{
				CAlexaSettings.bDisplayOnToolbar				= checkboxDiaplayOnToolbar.Checked;
				CAlexaSettings.bDisplayOnDom					= checkboxDiaplayOnDom.Checked;

				// If no radio button is checked, the stored option is left as it was.
				if (radioDisplayOnDom_Always.Checked)				CAlexaSettings.sDisplayOnDomOption			= "Always";
				else if (radioDisplayOnDom_OnDemand.Checked)		CAlexaSettings.sDisplayOnDomOption			= "On Demand";
				else if (radioDisplayOnDom_Never.Checked)			CAlexaSettings.sDisplayOnDomOption			= "Never";
			}

			catch (Exception ex)
			{
				libSystem.CExceptionsDrain.OnException(ex);
			}
		}

		private void UpdateControlDisplay()
		{
			// The search-results checkbox can be changed only while the toolbar checkbox is
			// checked. Disabling it keeps its Checked value, and Save still writes that value.
			if (checkboxDiaplayOnToolbar.Checked)					checkboxDiaplayOnDom.Enabled = true;
			else												checkboxDiaplayOnDom.Enabled = false;

			// The radio buttons are usable only when the search-results checkbox is both enabled
			// and checked.
			if (!checkboxDiaplayOnDom.Enabled || !checkboxDiaplayOnDom.Checked)
			{
				radioDisplayOnDom_Always.Enabled				= false;
				radioDisplayOnDom_Never.Enabled					= false;
				radioDisplayOnDom_OnDemand.Enabled				= false;
			}

			else
			{
				radioDisplayOnDom_Always.Enabled				= true;
				radioDisplayOnDom_Never.Enabled					= true;
				radioDisplayOnDom_OnDemand.Enabled				= true;
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// The settings are written before Close, so they are already stored when the form goes
			// away.
			UpdateSettingsFromControls();
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The checkbox toggles its Checked state before raising Click, so the recomputation sees
		/// the new value.
		/// </summary>
		private void checkboxDiaplayOnToolbar_Click(object sender, EventArgs e)
		{
			UpdateControlDisplay();
		}

		private void checkboxDiaplayOnDom_Click(object sender, EventArgs e)
		{
			UpdateControlDisplay();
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
		/// The three radio buttons are created hidden, and this form never makes them visible.
		/// Their enabled state is therefore not seen by the user.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkboxDiaplayOnToolbar = new CheckBox();
			this.checkboxDiaplayOnDom = new CheckBox();
			this.label1 = new Label();
			this.radioDisplayOnDom_Always = new RadioButton();
			this.radioDisplayOnDom_OnDemand = new RadioButton();
			this.radioDisplayOnDom_Never = new RadioButton();
			this.buttonSave = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// checkboxDiaplayOnToolbar
			// 
			this.checkboxDiaplayOnToolbar.AutoSize = true;
			this.checkboxDiaplayOnToolbar.Location = new Point(28, 26);
			this.checkboxDiaplayOnToolbar.Name = "checkboxDiaplayOnToolbar";
			this.checkboxDiaplayOnToolbar.Size = new Size(143, 17);
			this.checkboxDiaplayOnToolbar.TabIndex = 0;
			this.checkboxDiaplayOnToolbar.Text = "Display Alexa on Toolbar";
			this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
			this.checkboxDiaplayOnToolbar.Click += new EventHandler(this.checkboxDiaplayOnToolbar_Click);
			// 
			// checkboxDiaplayOnDom
			// 
			this.checkboxDiaplayOnDom.AutoSize = true;
			this.checkboxDiaplayOnDom.Location = new Point(28, 104);
			this.checkboxDiaplayOnDom.Name = "checkboxDiaplayOnDom";
			this.checkboxDiaplayOnDom.Size = new Size(179, 17);
			this.checkboxDiaplayOnDom.TabIndex = 1;
			this.checkboxDiaplayOnDom.Text = "Display Alexa on Search Results";
			this.checkboxDiaplayOnDom.UseVisualStyleBackColor = true;
			this.checkboxDiaplayOnDom.Click += new EventHandler(this.checkboxDiaplayOnDom_Click);
			// 
			// label1
			// 
			this.label1.Location = new Point(49, 46);
			this.label1.Name = "label1";
			this.label1.Size = new Size(317, 46);
			this.label1.TabIndex = 2;
			this.label1.Text = "If unchecked, the Alexa text && button will be removed from the toolbar. You can always re-enable it from the toolbar general settings.";
			this.label1.UseCompatibleTextRendering = true;
			// 
			// radioDisplayOnDom_Always
			// 
			this.radioDisplayOnDom_Always.AutoSize = true;
			this.radioDisplayOnDom_Always.Location = new Point(52, 127);
			this.radioDisplayOnDom_Always.Name = "radioDisplayOnDom_Always";
			this.radioDisplayOnDom_Always.Size = new Size(58, 17);
			this.radioDisplayOnDom_Always.TabIndex = 3;
			this.radioDisplayOnDom_Always.TabStop = true;
			this.radioDisplayOnDom_Always.Text = "Always";
			this.radioDisplayOnDom_Always.UseVisualStyleBackColor = true;
			this.radioDisplayOnDom_Always.Visible = false;
			// 
			// radioDisplayOnDom_OnDemand
			// 
			this.radioDisplayOnDom_OnDemand.AutoSize = true;
			this.radioDisplayOnDom_OnDemand.Location = new Point(52, 150);
			this.radioDisplayOnDom_OnDemand.Name = "radioDisplayOnDom_OnDemand";
			this.radioDisplayOnDom_OnDemand.Size = new Size(82, 17);
			this.radioDisplayOnDom_OnDemand.TabIndex = 4;
			this.radioDisplayOnDom_OnDemand.TabStop = true;
			this.radioDisplayOnDom_OnDemand.Text = "On Demand";
			this.radioDisplayOnDom_OnDemand.UseVisualStyleBackColor = true;
			this.radioDisplayOnDom_OnDemand.Visible = false;
			// 
			// radioDisplayOnDom_Never
			// 
			this.radioDisplayOnDom_Never.AutoSize = true;
			this.radioDisplayOnDom_Never.Location = new Point(52, 173);
			this.radioDisplayOnDom_Never.Name = "radioDisplayOnDom_Never";
			this.radioDisplayOnDom_Never.Size = new Size(54, 17);
			this.radioDisplayOnDom_Never.TabIndex = 5;
			this.radioDisplayOnDom_Never.TabStop = true;
			this.radioDisplayOnDom_Never.Text = "Never";
			this.radioDisplayOnDom_Never.UseVisualStyleBackColor = true;
			this.radioDisplayOnDom_Never.Visible = false;
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new Point(218, 144);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(75, 23);
			this.buttonSave.TabIndex = 6;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new Point(299, 144);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// formAlexaSettings
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(388, 179);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.radioDisplayOnDom_Never);
			this.Controls.Add(this.radioDisplayOnDom_OnDemand);
			this.Controls.Add(this.radioDisplayOnDom_Always);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkboxDiaplayOnDom);
			this.Controls.Add(this.checkboxDiaplayOnToolbar);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "formAlexaSettings";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Alexa Settings";
			this.Load += new EventHandler(this.formAlexaSettings_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
