namespace TalneBex
{
    partial class formAlexa
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAlexa));
            this.pictureAlexaGraph = new System.Windows.Forms.PictureBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.listAlexaData = new System.Windows.Forms.ListView();
            this.colField = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.comboGraphRange = new System.Windows.Forms.ComboBox();
            this.bgWorker_AlexaGraph = new System.ComponentModel.BackgroundWorker();
            this.bgWorker_AlexaData = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.wbControl = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAlexaGraph)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureAlexaGraph
            // 
            this.pictureAlexaGraph.Image = ((System.Drawing.Image)(resources.GetObject("pictureAlexaGraph.Image")));
            this.pictureAlexaGraph.Location = new System.Drawing.Point(0, 0);
            this.pictureAlexaGraph.Name = "pictureAlexaGraph";
            this.pictureAlexaGraph.Size = new System.Drawing.Size(600, 300);
            this.pictureAlexaGraph.TabIndex = 0;
            this.pictureAlexaGraph.TabStop = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(513, 419);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // listAlexaData
            // 
            this.listAlexaData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colField,
            this.colValue});
            this.listAlexaData.FullRowSelect = true;
            this.listAlexaData.GridLines = true;
            this.listAlexaData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listAlexaData.Location = new System.Drawing.Point(12, 316);
            this.listAlexaData.Name = "listAlexaData";
            this.listAlexaData.Size = new System.Drawing.Size(576, 97);
            this.listAlexaData.TabIndex = 2;
            this.listAlexaData.UseCompatibleStateImageBehavior = false;
            this.listAlexaData.View = System.Windows.Forms.View.Details;
            this.listAlexaData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listAlexaData_MouseMove);
            this.listAlexaData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listAlexaData_MouseDown);
            // 
            // colField
            // 
            this.colField.Width = 121;
            // 
            // colValue
            // 
            this.colValue.Width = 400;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 424);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Graph range:";
            // 
            // comboGraphRange
            // 
            this.comboGraphRange.Enabled = false;
            this.comboGraphRange.FormattingEnabled = true;
            this.comboGraphRange.Location = new System.Drawing.Point(87, 424);
            this.comboGraphRange.Name = "comboGraphRange";
            this.comboGraphRange.Size = new System.Drawing.Size(121, 21);
            this.comboGraphRange.TabIndex = 4;
            this.comboGraphRange.SelectedIndexChanged += new System.EventHandler(this.comboGraphRange_SelectedIndexChanged);
            // 
            // bgWorker_AlexaGraph
            // 
            this.bgWorker_AlexaGraph.WorkerSupportsCancellation = true;
            this.bgWorker_AlexaGraph.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_AlexaGraph_DoWork);
            // 
            // bgWorker_AlexaData
            // 
            this.bgWorker_AlexaData.WorkerSupportsCancellation = true;
            this.bgWorker_AlexaData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_AlexaData_DoWork);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.wbControl);
            this.panel1.Location = new System.Drawing.Point(607, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 424);
            this.panel1.TabIndex = 6;
            // 
            // wbControl
            // 
            this.wbControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbControl.IsWebBrowserContextMenuEnabled = false;
            this.wbControl.Location = new System.Drawing.Point(0, 0);
            this.wbControl.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbControl.Name = "wbControl";
            this.wbControl.Size = new System.Drawing.Size(220, 420);
            this.wbControl.TabIndex = 6;
            // 
            // formAlexa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 451);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboGraphRange);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listAlexaData);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.pictureAlexaGraph);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "formAlexa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "formAlexa";
            ((System.ComponentModel.ISupportInitialize)(this.pictureAlexaGraph)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureAlexaGraph;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ListView listAlexaData;
        private System.Windows.Forms.ColumnHeader colField;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboGraphRange;
        private System.ComponentModel.BackgroundWorker bgWorker_AlexaGraph;
        private System.ComponentModel.BackgroundWorker bgWorker_AlexaData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser wbControl;
    }
}
