/*
 * A dialog that edits the web statistics settings: a toolbar flag, an update mode, account
 * credentials and a list of numeric IDs. On Load it copies the stored settings into the controls
 * and then sets which controls are enabled. Edits stay in the controls until Save writes them all
 * back and closes the form; Cancel closes without writing. The list box holds the IDs as strings,
 * and they are converted to integers only on save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ObroVik.IE;

namespace TalneBex
{
    public class formWebStatsSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox checkboxDiaplayOnToolbar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioUpdateOption_Always;
		private System.Windows.Forms.RadioButton radioUpdateOption_OnDemand;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel linkLabelHopURL;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textHopurlPassword;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textHopurlUsername;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textUrlIdsAdd;
		private System.Windows.Forms.Button buttonUrlIdsAdd;
		private System.Windows.Forms.Button buttonUrlIdsRemove;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.LinkLabel linkLabelHopurlLogin;
		private System.Windows.Forms.Button buttonUrlIdsMoveUp;
		private System.Windows.Forms.Button buttonUrlIdsMoveDown;
		private System.Windows.Forms.ListBox listUrlIds;
		private System.Windows.Forms.Button buttonUrlIdsRemoveAll;
		/// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// KeyDown sets this flag and the KeyPress that follows for the same keystroke reads it. It
        /// is true only when that key was Backspace.
        /// </summary>
        private bool textUrlIdsAdd__IsAllowedKey = false;

		public formWebStatsSettings()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }
		private void UpdateControlsFromSettings()
		{
			try
			{
				checkboxDiaplayOnToolbar.Checked = CWebStatsSettings.bDisplayOnToolbar;
				// A radio button is checked only for the two known strings; any other stored value
				// leaves both unchecked.
				switch (CWebStatsSettings.sUpdateOption)
				{
				case "Always":
					radioUpdateOption_Always.Checked = true;
					break;
				case "On Demand":
					radioUpdateOption_OnDemand.Checked = true;
					break;
				}
				textHopurlUsername.Text = CWebStatsSettings.sHopurlUsername;
				textHopurlPassword.Text = CWebStatsSettings.sHopurlPassword;
				int[] oaiUrlIds = CWebStatsSettings.iaUrlIds;
				// The list box is sorted, so the IDs are ordered as text: 10 appears before 9.
				for (int i = 0; i < oaiUrlIds.Length; i++)
					listUrlIds.Items.Add(oaiUrlIds[i].ToString());
			}
			catch (Exception exception) {libSystem.CExceptionsDrain.OnException(exception);}
		}
		/// <summary>
		/// When neither radio button is checked, the stored update mode is left unchanged. The ID
		/// array is rebuilt in displayed order, so an empty list saves an empty array.
		/// </summary>
		private void UpdateSettingsFromControls()
		{
			try
			{
				CWebStatsSettings.bDisplayOnToolbar = checkboxDiaplayOnToolbar.Checked;
				if (radioUpdateOption_Always.Checked)
					CWebStatsSettings.sUpdateOption = "Always";
				else if (radioUpdateOption_OnDemand.Checked)
					CWebStatsSettings.sUpdateOption = "On Demand";
				CWebStatsSettings.sHopurlUsername = textHopurlUsername.Text;
				CWebStatsSettings.sHopurlPassword = textHopurlPassword.Text;
				int[] oaiUrlIds = new int[listUrlIds.Items.Count];
				for (int i = 0; i < oaiUrlIds.Length; i++)
					oaiUrlIds[i] = libSystem.csConvert.ToInt32(listUrlIds.Items[i]);
				CWebStatsSettings.iaUrlIds = oaiUrlIds;
			}
			catch (Exception exception) {libSystem.CExceptionsDrain.OnException(exception);}
		}
		/// <summary>
		/// The update-mode buttons are enabled only while the toolbar checkbox is checked; the
		/// designer also makes them invisible.
		/// </summary>
		private void UpdateControlDisplay()
		{
			if (!checkboxDiaplayOnToolbar.Checked)
			{
				radioUpdateOption_Always.Enabled = false;
				radioUpdateOption_OnDemand.Enabled = false;
			}
			else
			{
				radioUpdateOption_Always.Enabled = true;
				radioUpdateOption_OnDemand.Enabled = true;
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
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
            this.radioUpdateOption_Always = new System.Windows.Forms.RadioButton();
            this.radioUpdateOption_OnDemand = new System.Windows.Forms.RadioButton();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabelHopURL = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.textHopurlPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textHopurlUsername = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textUrlIdsAdd = new System.Windows.Forms.TextBox();
            this.buttonUrlIdsAdd = new System.Windows.Forms.Button();
            this.buttonUrlIdsRemove = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.linkLabelHopurlLogin = new System.Windows.Forms.LinkLabel();
            this.buttonUrlIdsMoveUp = new System.Windows.Forms.Button();
            this.buttonUrlIdsMoveDown = new System.Windows.Forms.Button();
            this.listUrlIds = new System.Windows.Forms.ListBox();
            this.buttonUrlIdsRemoveAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkboxDiaplayOnToolbar
            // 
            this.checkboxDiaplayOnToolbar.AutoSize = true;
            this.checkboxDiaplayOnToolbar.Location = new System.Drawing.Point(15, 42);
            this.checkboxDiaplayOnToolbar.Name = "checkboxDiaplayOnToolbar";
            this.checkboxDiaplayOnToolbar.Size = new System.Drawing.Size(236, 17);
            this.checkboxDiaplayOnToolbar.TabIndex = 1;
            this.checkboxDiaplayOnToolbar.Text = "Display Real Time Web Statistics on Toolbar";
            this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
            this.checkboxDiaplayOnToolbar.Click += new System.EventHandler(this.checkboxDiaplayOnToolbar_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(36, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(335, 46);
            this.label1.TabIndex = 2;
            this.label1.Text = "If unchecked, the Real Time Web Statistics text && button will be removed from th" +
                "e toolbar. You can always re-enable it from the toolbar general settings.";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // radioUpdateOption_Always
            // 
            this.radioUpdateOption_Always.AutoSize = true;
            this.radioUpdateOption_Always.Location = new System.Drawing.Point(271, 308);
            this.radioUpdateOption_Always.Name = "radioUpdateOption_Always";
            this.radioUpdateOption_Always.Size = new System.Drawing.Size(58, 17);
            this.radioUpdateOption_Always.TabIndex = 3;
            this.radioUpdateOption_Always.TabStop = true;
            this.radioUpdateOption_Always.Text = "Always";
            this.radioUpdateOption_Always.UseVisualStyleBackColor = true;
            this.radioUpdateOption_Always.Visible = false;
            // 
            // radioUpdateOption_OnDemand
            // 
            this.radioUpdateOption_OnDemand.AutoSize = true;
            this.radioUpdateOption_OnDemand.Location = new System.Drawing.Point(271, 331);
            this.radioUpdateOption_OnDemand.Name = "radioUpdateOption_OnDemand";
            this.radioUpdateOption_OnDemand.Size = new System.Drawing.Size(82, 17);
            this.radioUpdateOption_OnDemand.TabIndex = 4;
            this.radioUpdateOption_OnDemand.TabStop = true;
            this.radioUpdateOption_OnDemand.Text = "On Demand";
            this.radioUpdateOption_OnDemand.UseVisualStyleBackColor = true;
            this.radioUpdateOption_OnDemand.Visible = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(225, 392);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(306, 392);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 292);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(194, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Real Time Web Statistics update mode:";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(194, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Real Time Web Statistics is provided by";
            // 
            // linkLabelHopURL
            // 
            this.linkLabelHopURL.AutoSize = true;
            this.linkLabelHopURL.Location = new System.Drawing.Point(228, 9);
            this.linkLabelHopURL.Name = "linkLabelHopURL";
            this.linkLabelHopURL.Size = new System.Drawing.Size(72, 13);
            this.linkLabelHopURL.TabIndex = 0;
            this.linkLabelHopURL.TabStop = true;
            this.linkLabelHopURL.Text = "HopURL.com";
            this.linkLabelHopURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHopURL_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 125);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "HopURL Account:";
            // 
            // textHopurlPassword
            // 
            this.textHopurlPassword.Location = new System.Drawing.Point(271, 148);
            this.textHopurlPassword.Name = "textHopurlPassword";
            this.textHopurlPassword.Size = new System.Drawing.Size(100, 20);
            this.textHopurlPassword.TabIndex = 3;
            this.textHopurlPassword.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(209, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Password:";
            // 
            // textHopurlUsername
            // 
            this.textHopurlUsername.Location = new System.Drawing.Point(97, 148);
            this.textHopurlUsername.Name = "textHopurlUsername";
            this.textHopurlUsername.Size = new System.Drawing.Size(100, 20);
            this.textHopurlUsername.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 151);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Username:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 196);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "HopURLs to display and track:";
            // 
            // textUrlIdsAdd
            // 
            this.textUrlIdsAdd.Location = new System.Drawing.Point(36, 253);
            this.textUrlIdsAdd.MaxLength = 10;
            this.textUrlIdsAdd.Name = "textUrlIdsAdd";
            this.textUrlIdsAdd.Size = new System.Drawing.Size(121, 20);
            this.textUrlIdsAdd.TabIndex = 5;
            this.textUrlIdsAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textUrlIdsAdd_KeyDown);
            this.textUrlIdsAdd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textUrlIdsAdd_KeyPress);
            // 
            // buttonUrlIdsAdd
            // 
            this.buttonUrlIdsAdd.Location = new System.Drawing.Point(163, 253);
            this.buttonUrlIdsAdd.Name = "buttonUrlIdsAdd";
            this.buttonUrlIdsAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonUrlIdsAdd.TabIndex = 6;
            this.buttonUrlIdsAdd.Text = "Add";
            this.buttonUrlIdsAdd.UseVisualStyleBackColor = true;
            this.buttonUrlIdsAdd.Click += new System.EventHandler(this.buttonUrlIdsAdd_Click);
            // 
            // buttonUrlIdsRemove
            // 
            this.buttonUrlIdsRemove.Location = new System.Drawing.Point(163, 282);
            this.buttonUrlIdsRemove.Name = "buttonUrlIdsRemove";
            this.buttonUrlIdsRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonUrlIdsRemove.TabIndex = 8;
            this.buttonUrlIdsRemove.Text = "Remove";
            this.buttonUrlIdsRemove.UseVisualStyleBackColor = true;
            this.buttonUrlIdsRemove.Click += new System.EventHandler(this.buttonUrlIdsRemove_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(36, 217);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(335, 33);
            this.label8.TabIndex = 24;
            this.label8.Text = "Enter the HopURL IDs to be displayed and tracked by the Toolbar. Take the IDs fro" +
                "m inside your HopURL web account.";
            this.label8.UseCompatibleTextRendering = true;
            // 
            // linkLabelHopurlLogin
            // 
            this.linkLabelHopurlLogin.AutoSize = true;
            this.linkLabelHopurlLogin.Location = new System.Drawing.Point(342, 230);
            this.linkLabelHopurlLogin.Name = "linkLabelHopurlLogin";
            this.linkLabelHopurlLogin.Size = new System.Drawing.Size(39, 13);
            this.linkLabelHopurlLogin.TabIndex = 4;
            this.linkLabelHopurlLogin.TabStop = true;
            this.linkLabelHopurlLogin.Text = "(Login)";
            this.linkLabelHopurlLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHopurlLogin_LinkClicked);
            // 
            // buttonUrlIdsMoveUp
            // 
            this.buttonUrlIdsMoveUp.Location = new System.Drawing.Point(163, 334);
            this.buttonUrlIdsMoveUp.Name = "buttonUrlIdsMoveUp";
            this.buttonUrlIdsMoveUp.Size = new System.Drawing.Size(75, 23);
            this.buttonUrlIdsMoveUp.TabIndex = 27;
            this.buttonUrlIdsMoveUp.Text = "Move Up";
            this.buttonUrlIdsMoveUp.UseVisualStyleBackColor = true;
            this.buttonUrlIdsMoveUp.Visible = false;
            this.buttonUrlIdsMoveUp.Click += new System.EventHandler(this.buttonUrlIdsMoveUp_Click);
            // 
            // buttonUrlIdsMoveDown
            // 
            this.buttonUrlIdsMoveDown.Location = new System.Drawing.Point(163, 363);
            this.buttonUrlIdsMoveDown.Name = "buttonUrlIdsMoveDown";
            this.buttonUrlIdsMoveDown.Size = new System.Drawing.Size(75, 23);
            this.buttonUrlIdsMoveDown.TabIndex = 28;
            this.buttonUrlIdsMoveDown.Text = "Move Down";
            this.buttonUrlIdsMoveDown.UseVisualStyleBackColor = true;
            this.buttonUrlIdsMoveDown.Visible = false;
            this.buttonUrlIdsMoveDown.Click += new System.EventHandler(this.buttonUrlIdsMoveDown_Click);
            // 
            // listUrlIds
            // 
            this.listUrlIds.FormattingEnabled = true;
            this.listUrlIds.Location = new System.Drawing.Point(36, 282);
            this.listUrlIds.Name = "listUrlIds";
            this.listUrlIds.Size = new System.Drawing.Size(120, 95);
            this.listUrlIds.Sorted = true;
            this.listUrlIds.TabIndex = 7;
            // 
            // buttonUrlIdsRemoveAll
            // 
            this.buttonUrlIdsRemoveAll.Location = new System.Drawing.Point(163, 311);
            this.buttonUrlIdsRemoveAll.Name = "buttonUrlIdsRemoveAll";
            this.buttonUrlIdsRemoveAll.Size = new System.Drawing.Size(75, 23);
            this.buttonUrlIdsRemoveAll.TabIndex = 9;
            this.buttonUrlIdsRemoveAll.Text = "Remove All";
            this.buttonUrlIdsRemoveAll.UseVisualStyleBackColor = true;
            this.buttonUrlIdsRemoveAll.Click += new System.EventHandler(this.buttonUrlIdsRemoveAll_Click);
            // 
            // formWebStatsSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 426);
            this.Controls.Add(this.buttonUrlIdsRemoveAll);
            this.Controls.Add(this.listUrlIds);
            this.Controls.Add(this.buttonUrlIdsMoveDown);
            this.Controls.Add(this.buttonUrlIdsMoveUp);
            this.Controls.Add(this.linkLabelHopurlLogin);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonUrlIdsRemove);
            this.Controls.Add(this.buttonUrlIdsAdd);
            this.Controls.Add(this.textUrlIdsAdd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textHopurlPassword);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textHopurlUsername);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.linkLabelHopURL);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.radioUpdateOption_OnDemand);
            this.Controls.Add(this.radioUpdateOption_Always);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkboxDiaplayOnToolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formWebStatsSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Real Time Web Stats by HopURL.com - Settings";
            this.Load += new System.EventHandler(this.formWebStatsSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void formWebStatsSettings_Load(object sender, System.EventArgs e)
		{
			// The controls are filled first so that UpdateControlDisplay sees the loaded checkbox
			// value.
			this.UpdateControlsFromSettings();
			this.UpdateControlDisplay();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Any exception during the copy is caught inside it, so the form still closes.
			this.UpdateSettingsFromControls();
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void checkboxDiaplayOnToolbar_Click(object sender, System.EventArgs e)
		{
			this.UpdateControlDisplay();
		}

		private void checkboxDiaplayOnDom_Click(object sender, System.EventArgs e)
		{
			this.UpdateControlDisplay();
		}

		/// <summary>
		/// Return clicks Add and is marked handled. For any other key the flag is reset, so only
		/// Backspace lets the next KeyPress through.
		/// </summary>
		private void textUrlIdsAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				buttonUrlIdsAdd.PerformClick();
				e.Handled = true;
				return;
			}
			textUrlIdsAdd__IsAllowedKey = false;
			if (e.KeyCode == Keys.Back)
				textUrlIdsAdd__IsAllowedKey = true;
		}

		/// <summary>
		/// Only '0' to '9' (codes 48 to 57) or a key that KeyDown flagged get through; all other
		/// keys are marked handled. With MaxLength 10, typed input is a digit string of up to ten
		/// characters.
		/// </summary>
		private void textUrlIdsAdd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((e.KeyChar >= 48 && e.KeyChar <= 57) || textUrlIdsAdd__IsAllowedKey)
				e.Handled = false;
			else
				e.Handled = true;
		}

		/// <summary>
		/// Empty text is ignored. Duplicates are found by exact string match, so "7" and "07" are
		/// both accepted. When a match exists, an error box appears and the typed text is kept.
		/// </summary>
		private void buttonUrlIdsAdd_Click(object sender, System.EventArgs e)
		{
			if (textUrlIdsAdd.Text.Length == 0)
				return;
			string sUrlId = textUrlIdsAdd.Text;
			if (listUrlIds.Items.IndexOf(sUrlId) >= 0)
			{
				MessageBox.Show("HopURL ID " + sUrlId + " already exists.", "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			listUrlIds.Items.Add(textUrlIdsAdd.Text);
			textUrlIdsAdd.Text = String.Empty;
			textUrlIdsAdd.Focus();
		}

		private void buttonUrlIdsRemove_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, SelectedIndex is -1 and the click does nothing.
			if (listUrlIds.SelectedIndex < 0)
				return;
			listUrlIds.Items.RemoveAt(listUrlIds.SelectedIndex);
		}

		/// <summary>
		/// Removes the selected item and reinserts it one place earlier, then reselects it there:
		/// index 2 becomes 1. The first item stays where it is.
		/// </summary>
		private void buttonUrlIdsMoveUp_Click(object sender, System.EventArgs e)
		{
			int iSelectedIndex = listUrlIds.SelectedIndex;
			if (iSelectedIndex == 0)
				return;
			string sSelectedItem = (string)listUrlIds.SelectedItem;
			listUrlIds.Items.RemoveAt(iSelectedIndex);
			listUrlIds.Items.Insert(iSelectedIndex-1, sSelectedItem);
			listUrlIds.SelectedIndex = iSelectedIndex-1;
		}

		/// <summary>
		/// Mirrors the move up: the item moves to the next index, and the last item stays where it
		/// is.
		/// </summary>
		private void buttonUrlIdsMoveDown_Click(object sender, System.EventArgs e)
		{
			int iSelectedIndex = listUrlIds.SelectedIndex;
			if (iSelectedIndex == listUrlIds.Items.Count - 1)
				return;
			string sSelectedItem = (string)listUrlIds.SelectedItem;
			listUrlIds.Items.RemoveAt(iSelectedIndex);
			listUrlIds.Items.Insert(iSelectedIndex+1, sSelectedItem);
			listUrlIds.SelectedIndex = iSelectedIndex+1;
		}

		private void buttonUrlIdsRemoveAll_Click(object sender, System.EventArgs e)
		{
			// Only the list box is cleared; the stored IDs change when Save is pressed.
			listUrlIds.Items.Clear();
		}

		private void linkLabelHopURL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The address goes to the shell, which opens it with the default handler.
			System.Diagnostics.Process.Start("http://hopurl.com");
		}

		private void linkLabelHopurlLogin_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://hopurl.com/_account/Login.aspx");
		}
    }
}
