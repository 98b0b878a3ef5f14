namespace TalneBex
{
    partial class formYahooInlinksSettings
    {
        private System.ComponentModel.IContainer components = null;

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
            this.checkboxDiaplayOnToolbar.Size = new System.Drawing.Size(147, 17);
            this.checkboxDiaplayOnToolbar.TabIndex = 0;
            this.checkboxDiaplayOnToolbar.Text = "Display Inlinks on Toolbar";
            this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
            this.checkboxDiaplayOnToolbar.Click += new System.EventHandler(this.checkboxDiaplayOnToolbar_Click);
            // 
            // checkboxDiaplayOnDom
            // 
            this.checkboxDiaplayOnDom.AutoSize = true;
            this.checkboxDiaplayOnDom.Location = new System.Drawing.Point(28, 104);
            this.checkboxDiaplayOnDom.Name = "checkboxDiaplayOnDom";
            this.checkboxDiaplayOnDom.Size = new System.Drawing.Size(183, 17);
            this.checkboxDiaplayOnDom.TabIndex = 1;
            this.checkboxDiaplayOnDom.Text = "Display Inlinks on Search Results";
            this.checkboxDiaplayOnDom.UseVisualStyleBackColor = true;
            this.checkboxDiaplayOnDom.Click += new System.EventHandler(this.checkboxDiaplayOnDom_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(49, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 46);
            this.label1.TabIndex = 2;
            this.label1.Text = "If unchecked, the Inlinks text && button will be removed from the toolbar. You can always re-enable it from the toolbar general settings.";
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
            // formYahooInlinksSettings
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
            this.Name = "formYahooInlinksSettings";
            this.Text = "Inlinks Settings";
            this.Load += new System.EventHandler(this.formYahooInlinksSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkboxDiaplayOnToolbar;
        private System.Windows.Forms.CheckBox checkboxDiaplayOnDom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioDisplayOnDom_Always;
        private System.Windows.Forms.RadioButton radioDisplayOnDom_OnDemand;
        private System.Windows.Forms.RadioButton radioDisplayOnDom_Never;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
