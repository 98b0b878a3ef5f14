namespace TalneBex
{
    partial class formToolbarAffiliate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formToolbarAffiliate));
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupAffiliateInformation = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonUpdateClickbankId = new System.Windows.Forms.Button();
            this.linkLabelTestAffiliateLink = new System.Windows.Forms.LinkLabel();
            this.textAffiliateLink = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.linkClickbank = new System.Windows.Forms.LinkLabel();
            this.textClickBankID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageEditorsPicks = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.buttonUpdateAffiliateAds = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.textAdsClickbankIds = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericVisibleAds = new System.Windows.Forms.NumericUpDown();
            this.buttonRefreshStatistics = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.labelReferrals = new System.Windows.Forms.Label();
            this.labelClicks = new System.Windows.Forms.Label();
            this.tabPageUserSponsoredAd = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelUserSponsoredAdCredit = new System.Windows.Forms.Label();
            this.labelUserSponsoredAdClicks = new System.Windows.Forms.Label();
            this.labelUserSponsoredAdStatus = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonUserSponsoredAdUpdate = new System.Windows.Forms.Button();
            this.checkUserSponsoredAdEnable = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textUserSponsoredAdLink = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textUserSponsoredAdText = new System.Windows.Forms.TextBox();
            this.tabPageUpsell = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonUpdateUpsellClickbankId = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.textUpsellProductId = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkboxDiaplayOnToolbar = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.linkAffiliateProgram = new System.Windows.Forms.LinkLabel();
            this.groupAffiliateInformation.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageEditorsPicks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVisibleAds)).BeginInit();
            this.tabPageUserSponsoredAd.SuspendLayout();
            this.tabPageUpsell.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(400, 477);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 12;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupAffiliateInformation
            // 
            this.groupAffiliateInformation.Controls.Add(this.tabControl1);
            this.groupAffiliateInformation.Controls.Add(this.label4);
            this.groupAffiliateInformation.Controls.Add(this.checkboxDiaplayOnToolbar);
            this.groupAffiliateInformation.Location = new System.Drawing.Point(12, 30);
            this.groupAffiliateInformation.Name = "groupAffiliateInformation";
            this.groupAffiliateInformation.Size = new System.Drawing.Size(466, 441);
            this.groupAffiliateInformation.TabIndex = 9;
            this.groupAffiliateInformation.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageEditorsPicks);
            this.tabControl1.Controls.Add(this.tabPageUserSponsoredAd);
            this.tabControl1.Controls.Add(this.tabPageUpsell);
            this.tabControl1.Location = new System.Drawing.Point(6, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(450, 349);
            this.tabControl1.TabIndex = 46;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.label5);
            this.tabPageGeneral.Controls.Add(this.buttonUpdateClickbankId);
            this.tabPageGeneral.Controls.Add(this.linkLabelTestAffiliateLink);
            this.tabPageGeneral.Controls.Add(this.textAffiliateLink);
            this.tabPageGeneral.Controls.Add(this.label2);
            this.tabPageGeneral.Controls.Add(this.linkClickbank);
            this.tabPageGeneral.Controls.Add(this.textClickBankID);
            this.tabPageGeneral.Controls.Add(this.label1);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(442, 323);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 137);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(433, 38);
            this.label5.TabIndex = 44;
            this.label5.Text = "In order to make money with TalneBex you must have a ClickBank account. If you don't have have an account yet, click this link to open an account for free:";
            // 
            // buttonUpdateClickbankId
            // 
            this.buttonUpdateClickbankId.Location = new System.Drawing.Point(216, 96);
            this.buttonUpdateClickbankId.Name = "buttonUpdateClickbankId";
            this.buttonUpdateClickbankId.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateClickbankId.TabIndex = 43;
            this.buttonUpdateClickbankId.Text = "Update";
            this.buttonUpdateClickbankId.UseVisualStyleBackColor = true;
            this.buttonUpdateClickbankId.Click += new System.EventHandler(this.buttonUpdateClickbankId_Click);
            // 
            // linkLabelTestAffiliateLink
            // 
            this.linkLabelTestAffiliateLink.AutoSize = true;
            this.linkLabelTestAffiliateLink.Location = new System.Drawing.Point(308, 55);
            this.linkLabelTestAffiliateLink.Name = "linkLabelTestAffiliateLink";
            this.linkLabelTestAffiliateLink.Size = new System.Drawing.Size(128, 13);
            this.linkLabelTestAffiliateLink.TabIndex = 42;
            this.linkLabelTestAffiliateLink.TabStop = true;
            this.linkLabelTestAffiliateLink.Text = "Click here to test your link";
            this.linkLabelTestAffiliateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTestAffiliateLink_LinkClicked);
            // 
            // textAffiliateLink
            // 
            this.textAffiliateLink.Location = new System.Drawing.Point(6, 32);
            this.textAffiliateLink.Name = "textAffiliateLink";
            this.textAffiliateLink.ReadOnly = true;
            this.textAffiliateLink.Size = new System.Drawing.Size(430, 20);
            this.textAffiliateLink.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(183, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Your TalneBex affiliate link:";
            // 
            // linkClickbank
            // 
            this.linkClickbank.AutoSize = true;
            this.linkClickbank.Location = new System.Drawing.Point(6, 175);
            this.linkClickbank.Name = "linkClickbank";
            this.linkClickbank.Size = new System.Drawing.Size(158, 13);
            this.linkClickbank.TabIndex = 39;
            this.linkClickbank.TabStop = true;
            this.linkClickbank.Text = "Open FREE ClickBank Account";
            this.linkClickbank.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClickbank_LinkClicked);
            // 
            // textClickBankID
            // 
            this.textClickBankID.Location = new System.Drawing.Point(116, 98);
            this.textClickBankID.Name = "textClickBankID";
            this.textClickBankID.Size = new System.Drawing.Size(94, 20);
            this.textClickBankID.TabIndex = 38;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Your ClickBank ID:";
            // 
            // tabPageEditorsPicks
            // 
            this.tabPageEditorsPicks.Controls.Add(this.label15);
            this.tabPageEditorsPicks.Controls.Add(this.buttonUpdateAffiliateAds);
            this.tabPageEditorsPicks.Controls.Add(this.label8);
            this.tabPageEditorsPicks.Controls.Add(this.textAdsClickbankIds);
            this.tabPageEditorsPicks.Controls.Add(this.label7);
            this.tabPageEditorsPicks.Controls.Add(this.label6);
            this.tabPageEditorsPicks.Controls.Add(this.numericVisibleAds);
            this.tabPageEditorsPicks.Controls.Add(this.buttonRefreshStatistics);
            this.tabPageEditorsPicks.Controls.Add(this.label3);
            this.tabPageEditorsPicks.Controls.Add(this.labelReferrals);
            this.tabPageEditorsPicks.Controls.Add(this.labelClicks);
            this.tabPageEditorsPicks.Location = new System.Drawing.Point(4, 22);
            this.tabPageEditorsPicks.Name = "tabPageEditorsPicks";
            this.tabPageEditorsPicks.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEditorsPicks.Size = new System.Drawing.Size(442, 323);
            this.tabPageEditorsPicks.TabIndex = 1;
            this.tabPageEditorsPicks.Text = "Editor's Picks";
            this.tabPageEditorsPicks.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(7, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(421, 49);
            this.label15.TabIndex = 55;
            this.label15.Text = resources.GetString("label15.Text");
            // 
            // buttonUpdateAffiliateAds
            // 
            this.buttonUpdateAffiliateAds.Location = new System.Drawing.Point(353, 134);
            this.buttonUpdateAffiliateAds.Name = "buttonUpdateAffiliateAds";
            this.buttonUpdateAffiliateAds.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateAffiliateAds.TabIndex = 54;
            this.buttonUpdateAffiliateAds.Text = "Update";
            this.buttonUpdateAffiliateAds.UseVisualStyleBackColor = true;
            this.buttonUpdateAffiliateAds.Click += new System.EventHandler(this.buttonUpdateAffiliateAds_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(142, 13);
            this.label8.TabIndex = 53;
            this.label8.Text = "(up to 10, comma seperated)";
            // 
            // textAdsClickbankIds
            // 
            this.textAdsClickbankIds.Location = new System.Drawing.Point(10, 108);
            this.textAdsClickbankIds.Name = "textAdsClickbankIds";
            this.textAdsClickbankIds.Size = new System.Drawing.Size(418, 20);
            this.textAdsClickbankIds.TabIndex = 52;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(210, 13);
            this.label7.TabIndex = 51;
            this.label7.Text = "\"Editor's Picks\" custom ads ClickBank IDs ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(158, 220);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 50;
            this.label6.Text = "Visible ads (0-10):";
            this.label6.Visible = false;
            // 
            // numericVisibleAds
            // 
            this.numericVisibleAds.Location = new System.Drawing.Point(251, 218);
            this.numericVisibleAds.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericVisibleAds.Name = "numericVisibleAds";
            this.numericVisibleAds.Size = new System.Drawing.Size(41, 20);
            this.numericVisibleAds.TabIndex = 48;
            this.numericVisibleAds.Visible = false;
            // 
            // buttonRefreshStatistics
            // 
            this.buttonRefreshStatistics.Location = new System.Drawing.Point(353, 192);
            this.buttonRefreshStatistics.Name = "buttonRefreshStatistics";
            this.buttonRefreshStatistics.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshStatistics.TabIndex = 47;
            this.buttonRefreshStatistics.Text = "Refresh";
            this.buttonRefreshStatistics.UseVisualStyleBackColor = true;
            this.buttonRefreshStatistics.Click += new System.EventHandler(this.buttonRefreshStatistics_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "Your Affiliate Statistics:";
            // 
            // labelReferrals
            // 
            this.labelReferrals.AutoSize = true;
            this.labelReferrals.Location = new System.Drawing.Point(30, 220);
            this.labelReferrals.Name = "labelReferrals";
            this.labelReferrals.Size = new System.Drawing.Size(61, 13);
            this.labelReferrals.TabIndex = 45;
            this.labelReferrals.Text = "Referrals: 0";
            // 
            // labelClicks
            // 
            this.labelClicks.AutoSize = true;
            this.labelClicks.Location = new System.Drawing.Point(30, 197);
            this.labelClicks.Name = "labelClicks";
            this.labelClicks.Size = new System.Drawing.Size(62, 13);
            this.labelClicks.TabIndex = 44;
            this.labelClicks.Text = "Clicks:      0";
            // 
            // tabPageUserSponsoredAd
            // 
            this.tabPageUserSponsoredAd.Controls.Add(this.label17);
            this.tabPageUserSponsoredAd.Controls.Add(this.label16);
            this.tabPageUserSponsoredAd.Controls.Add(this.label11);
            this.tabPageUserSponsoredAd.Controls.Add(this.labelUserSponsoredAdCredit);
            this.tabPageUserSponsoredAd.Controls.Add(this.labelUserSponsoredAdClicks);
            this.tabPageUserSponsoredAd.Controls.Add(this.labelUserSponsoredAdStatus);
            this.tabPageUserSponsoredAd.Controls.Add(this.label14);
            this.tabPageUserSponsoredAd.Controls.Add(this.label13);
            this.tabPageUserSponsoredAd.Controls.Add(this.label12);
            this.tabPageUserSponsoredAd.Controls.Add(this.buttonUserSponsoredAdUpdate);
            this.tabPageUserSponsoredAd.Controls.Add(this.checkUserSponsoredAdEnable);
            this.tabPageUserSponsoredAd.Controls.Add(this.label10);
            this.tabPageUserSponsoredAd.Controls.Add(this.textUserSponsoredAdLink);
            this.tabPageUserSponsoredAd.Controls.Add(this.label9);
            this.tabPageUserSponsoredAd.Controls.Add(this.textUserSponsoredAdText);
            this.tabPageUserSponsoredAd.Location = new System.Drawing.Point(4, 22);
            this.tabPageUserSponsoredAd.Name = "tabPageUserSponsoredAd";
            this.tabPageUserSponsoredAd.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserSponsoredAd.Size = new System.Drawing.Size(442, 323);
            this.tabPageUserSponsoredAd.TabIndex = 2;
            this.tabPageUserSponsoredAd.Text = "Sponsored Ad";
            this.tabPageUserSponsoredAd.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(3, 60);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(428, 78);
            this.label17.TabIndex = 30;
            this.label17.Text = resources.GetString("label17.Text");
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(428, 31);
            this.label16.TabIndex = 29;
            this.label16.Text = "The Editor's Picks first link is a sponsored ad. The sponsored ad is displayed to ALL of the toolbar's users worldwide! ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(311, 192);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "(max 25 characters)";
            // 
            // labelUserSponsoredAdCredit
            // 
            this.labelUserSponsoredAdCredit.AutoSize = true;
            this.labelUserSponsoredAdCredit.Location = new System.Drawing.Point(85, 299);
            this.labelUserSponsoredAdCredit.Name = "labelUserSponsoredAdCredit";
            this.labelUserSponsoredAdCredit.Size = new System.Drawing.Size(142, 13);
            this.labelUserSponsoredAdCredit.TabIndex = 27;
            this.labelUserSponsoredAdCredit.Text = "labelUserSponsoredAdCredit";
            // 
            // labelUserSponsoredAdClicks
            // 
            this.labelUserSponsoredAdClicks.AutoSize = true;
            this.labelUserSponsoredAdClicks.Location = new System.Drawing.Point(85, 279);
            this.labelUserSponsoredAdClicks.Name = "labelUserSponsoredAdClicks";
            this.labelUserSponsoredAdClicks.Size = new System.Drawing.Size(143, 13);
            this.labelUserSponsoredAdClicks.TabIndex = 26;
            this.labelUserSponsoredAdClicks.Text = "labelUserSponsoredAdClicks";
            // 
            // labelUserSponsoredAdStatus
            // 
            this.labelUserSponsoredAdStatus.AutoSize = true;
            this.labelUserSponsoredAdStatus.Location = new System.Drawing.Point(85, 259);
            this.labelUserSponsoredAdStatus.Name = "labelUserSponsoredAdStatus";
            this.labelUserSponsoredAdStatus.Size = new System.Drawing.Size(145, 13);
            this.labelUserSponsoredAdStatus.TabIndex = 25;
            this.labelUserSponsoredAdStatus.Text = "labelUserSponsoredAdStatus";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(5, 299);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Clicks credit:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 259);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 13);
            this.label13.TabIndex = 23;
            this.label13.Text = "Ad status:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 279);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Clicked ads:";
            // 
            // buttonUserSponsoredAdUpdate
            // 
            this.buttonUserSponsoredAdUpdate.Location = new System.Drawing.Point(303, 259);
            this.buttonUserSponsoredAdUpdate.Name = "buttonUserSponsoredAdUpdate";
            this.buttonUserSponsoredAdUpdate.Size = new System.Drawing.Size(121, 23);
            this.buttonUserSponsoredAdUpdate.TabIndex = 21;
            this.buttonUserSponsoredAdUpdate.Text = "Request approval";
            this.buttonUserSponsoredAdUpdate.UseVisualStyleBackColor = true;
            this.buttonUserSponsoredAdUpdate.Click += new System.EventHandler(this.buttonUserSponsoredAdUpdate_Click);
            // 
            // checkUserSponsoredAdEnable
            // 
            this.checkUserSponsoredAdEnable.AutoSize = true;
            this.checkUserSponsoredAdEnable.Location = new System.Drawing.Point(6, 157);
            this.checkUserSponsoredAdEnable.Name = "checkUserSponsoredAdEnable";
            this.checkUserSponsoredAdEnable.Size = new System.Drawing.Size(80, 17);
            this.checkUserSponsoredAdEnable.TabIndex = 20;
            this.checkUserSponsoredAdEnable.Text = "Ad enabled";
            this.checkUserSponsoredAdEnable.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 221);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Ad Link";
            // 
            // textUserSponsoredAdLink
            // 
            this.textUserSponsoredAdLink.Location = new System.Drawing.Point(54, 218);
            this.textUserSponsoredAdLink.Name = "textUserSponsoredAdLink";
            this.textUserSponsoredAdLink.Size = new System.Drawing.Size(370, 20);
            this.textUserSponsoredAdLink.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 192);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Ad Text";
            // 
            // textUserSponsoredAdText
            // 
            this.textUserSponsoredAdText.Location = new System.Drawing.Point(55, 189);
            this.textUserSponsoredAdText.MaxLength = 25;
            this.textUserSponsoredAdText.Name = "textUserSponsoredAdText";
            this.textUserSponsoredAdText.Size = new System.Drawing.Size(250, 20);
            this.textUserSponsoredAdText.TabIndex = 16;
            // 
            // tabPageUpsell
            // 
            this.tabPageUpsell.Controls.Add(this.label20);
            this.tabPageUpsell.Controls.Add(this.buttonUpdateUpsellClickbankId);
            this.tabPageUpsell.Controls.Add(this.label19);
            this.tabPageUpsell.Controls.Add(this.textUpsellProductId);
            this.tabPageUpsell.Controls.Add(this.label18);
            this.tabPageUpsell.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpsell.Name = "tabPageUpsell";
            this.tabPageUpsell.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpsell.Size = new System.Drawing.Size(442, 323);
            this.tabPageUpsell.TabIndex = 3;
            this.tabPageUpsell.Text = "Up-Sell";
            this.tabPageUpsell.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(174, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(118, 13);
            this.label20.TabIndex = 4;
            this.label20.Text = "(leave blank for default)";
            // 
            // buttonUpdateUpsellClickbankId
            // 
            this.buttonUpdateUpsellClickbankId.Location = new System.Drawing.Point(283, 79);
            this.buttonUpdateUpsellClickbankId.Name = "buttonUpdateUpsellClickbankId";
            this.buttonUpdateUpsellClickbankId.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateUpsellClickbankId.TabIndex = 3;
            this.buttonUpdateUpsellClickbankId.Text = "Update";
            this.buttonUpdateUpsellClickbankId.UseVisualStyleBackColor = true;
            this.buttonUpdateUpsellClickbankId.Click += new System.EventHandler(this.buttonUpdateUpsellClickbankId_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(14, 85);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(143, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Custom upsell ClickBank ID: ";
            // 
            // textUpsellProductId
            // 
            this.textUpsellProductId.Location = new System.Drawing.Point(177, 82);
            this.textUpsellProductId.Name = "textUpsellProductId";
            this.textUpsellProductId.Size = new System.Drawing.Size(100, 20);
            this.textUpsellProductId.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(14, 14);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(422, 55);
            this.label18.TabIndex = 0;
            this.label18.Text = resources.GetString("label18.Text");
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(27, 394);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(429, 33);
            this.label4.TabIndex = 29;
            this.label4.Text = "If unchecked, the affiliate statistics text && button will be removed from the toolbar. You can always re-display it from the toolbar general settings.";
            this.label4.UseCompatibleTextRendering = true;
            // 
            // checkboxDiaplayOnToolbar
            // 
            this.checkboxDiaplayOnToolbar.AutoSize = true;
            this.checkboxDiaplayOnToolbar.Location = new System.Drawing.Point(6, 374);
            this.checkboxDiaplayOnToolbar.Name = "checkboxDiaplayOnToolbar";
            this.checkboxDiaplayOnToolbar.Size = new System.Drawing.Size(196, 17);
            this.checkboxDiaplayOnToolbar.TabIndex = 28;
            this.checkboxDiaplayOnToolbar.Text = "Display Affiliate Statistics on Toolbar";
            this.checkboxDiaplayOnToolbar.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(319, 477);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 25;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // linkAffiliateProgram
            // 
            this.linkAffiliateProgram.AutoSize = true;
            this.linkAffiliateProgram.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.linkAffiliateProgram.Location = new System.Drawing.Point(70, 9);
            this.linkAffiliateProgram.Name = "linkAffiliateProgram";
            this.linkAffiliateProgram.Size = new System.Drawing.Size(355, 18);
            this.linkAffiliateProgram.TabIndex = 45;
            this.linkAffiliateProgram.TabStop = true;
            this.linkAffiliateProgram.Text = "Click here now to learn about the affiliate program!";
            this.linkAffiliateProgram.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAffiliateProgram_LinkClicked);
            // 
            // formToolbarAffiliate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 512);
            this.Controls.Add(this.linkAffiliateProgram);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupAffiliateInformation);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formToolbarAffiliate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Make Money with CalvoLio";
            this.Load += new System.EventHandler(this.formToolbarAffiliate_Load);
            this.groupAffiliateInformation.ResumeLayout(false);
            this.groupAffiliateInformation.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageEditorsPicks.ResumeLayout(false);
            this.tabPageEditorsPicks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVisibleAds)).EndInit();
            this.tabPageUserSponsoredAd.ResumeLayout(false);
            this.tabPageUserSponsoredAd.PerformLayout();
            this.tabPageUpsell.ResumeLayout(false);
            this.tabPageUpsell.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupAffiliateInformation;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkboxDiaplayOnToolbar;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.Button buttonUpdateClickbankId;
        private System.Windows.Forms.LinkLabel linkLabelTestAffiliateLink;
        private System.Windows.Forms.TextBox textAffiliateLink;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkClickbank;
        private System.Windows.Forms.TextBox textClickBankID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPageEditorsPicks;
        private System.Windows.Forms.Button buttonUpdateAffiliateAds;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textAdsClickbankIds;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericVisibleAds;
        private System.Windows.Forms.Button buttonRefreshStatistics;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelReferrals;
        private System.Windows.Forms.Label labelClicks;
        private System.Windows.Forms.TabPage tabPageUserSponsoredAd;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labelUserSponsoredAdCredit;
        private System.Windows.Forms.Label labelUserSponsoredAdClicks;
        private System.Windows.Forms.Label labelUserSponsoredAdStatus;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonUserSponsoredAdUpdate;
        private System.Windows.Forms.CheckBox checkUserSponsoredAdEnable;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textUserSponsoredAdLink;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textUserSponsoredAdText;
        private System.Windows.Forms.LinkLabel linkAffiliateProgram;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabPage tabPageUpsell;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button buttonUpdateUpsellClickbankId;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textUpsellProductId;
        private System.Windows.Forms.Label label20;
    }
}
