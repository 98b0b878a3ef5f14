using System;
using System.Windows.Forms;

using Microsoft.Win32;

using mshtml;

using ObroVik.IE;

using libSystem;
using System.Web;

namespace TalneBex
{
    /// <summary>
    /// Summary description for IEToolbar.
    /// </summary>
    [System.Runtime.InteropServices.Guid("4FE8E2EB-F905-45A9-8DE9-9AD2F228CCC9")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class IEToolbar : ObroVik.IE.ADXIEToolbar
    {
        #region Object Statics

        /// <summary>
        /// Static, so one value is shared by all toolbar instances in the process. It mirrors the
        /// persisted master switch and is re-read from settings on every BeforeNavigate2. When
        /// false, the UI helpers disable their items and the navigation tasks return at once.
        /// </summary>
        private static bool m_bMasterSwitch = false;
        /// <summary>
        /// Static copy of the persisted display-on-search-results setting. Together with a
        /// signed-in user, it decides whether DocumentComplete builds a CDomManager for Google or
        /// Yahoo result pages.
        /// </summary>
        private static bool m_bToolbarDisplayOnDom = false;
        /// <summary>
        /// Set from the update dialog's remind-later choice and checked before that dialog is shown
        /// again. The Check for Updates menu item clears it, so a manual check can always prompt.
        /// </summary>
        private static bool m_bNewVersionRemindLater = false;
        /// <summary>
        /// Starts as an empty CAds so the Alexa, inlinks and news forms and the editor's picks menu
        /// have a non-null object before the first toolbar query replaces it in ToolbarQuery_Ads.
        /// </summary>
        private static CAds m_oAds = new CAds();
        /// <summary>
        /// Zero means no signed-in account. ToolbarQuery_Account sets it from the query result and
        /// forces it back to zero when advanced features are off. It gates DOM annotation, the
        /// account button, the affiliate form and the upsell page.
        /// </summary>
        private static int m_iUserId = 0;
        /// <summary>
        /// Static cache of the last news query. Toolbar_UpdateNews_Begin redisplays it while it is
        /// younger than the configured interval, and the news form receives it.
        /// </summary>
        private static CNewsPlugin m_oNews = null;

        #endregion

        #region Controls

        private System.Windows.Forms.ToolStrip toolStripCalvoLio;
        private System.Windows.Forms.ToolStripTextBox tsTextSearch;
        private System.Windows.Forms.ToolStripSeparator tsSepSearch;
        private System.Windows.Forms.ToolStripSeparator tsSepKeywords;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonSearch;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SearchGoogle;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SearchYahoo;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonCalvoLio;
        private System.Windows.Forms.ToolStripMenuItem tsmi_MainSettings;
        private System.Windows.Forms.ToolStripMenuItem tsmi_About;
        private System.Windows.Forms.ToolStripSeparator tsSepPagerank;
        private System.Windows.Forms.ToolStripSeparator tsSepAlexa;
        private System.Windows.Forms.ToolStripSeparator tsSepInlinks;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonInlinks;
        private System.Windows.Forms.ToolStripMenuItem tsmi_YahooInlinksSettings;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonAlexa;
        private System.Windows.Forms.ToolStripMenuItem tsmi_AlexaGoToAlexa;
        private System.Windows.Forms.ToolStripMenuItem tsmi_AlexaSettings;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonContent;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Keywords_UseWordtrackerFree;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Keywords_UseWordtrackerFull;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Keywords_UseEPTKeywords;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Keywords_Settings;
        /// <summary>
        /// Hidden label that ToolbarUI_UpdateComponents fills with the process's thread count.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel tsLabelDebug;
        private System.Windows.Forms.ToolStripButton tsButtonDebug;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonWebStats;
        private System.Windows.Forms.ToolStripSeparator tsSepWebStats;
        private System.Windows.Forms.ToolStripMenuItem tsmi_WebStats_goToHopURL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmi_WebStats_Settings;
        private System.Windows.Forms.ToolStripButton tsButtonAccountStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Main_Suggest;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Main_ReportBug;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonNews;
        private System.Windows.Forms.ToolStripSeparator tsSepNews;
        private System.Windows.Forms.ToolStripMenuItem tsmi_News_Settings;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Keywords_GoToAdWords;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Settings_Affiliates;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsButtonMasterSwitch;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonPageRank;
        private System.Windows.Forms.ToolStripMenuItem tsmi_PageRank_Settings;
        private System.Windows.Forms.ToolStripButton tsButtonCustomMessage;
        private System.Windows.Forms.ToolStripDropDownButton tsDDButton_EditorsPicks;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Keywords_ExploreKeyword;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Content;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Settings_ToolbarDisplayOnDOM;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Settings_CheckForUpdates;
        private System.Windows.Forms.ToolStripSplitButton tsSplitButtonKeywords;
        private System.ComponentModel.IContainer components;

        #endregion
        
        #region Private Fields

        /// <summary>
        /// Own build id 26 is compared with the server's published and auto-update ids in
        /// ToolbarQuery_Version and is sent as the TOOLBAR_VERSION_ID query flag. The code string
        /// goes into feedback mail subjects and the about form.
        /// </summary>
        private CToolbarVersion m_oToolbarVersion = new CToolbarVersion(26, "1.9.5026 (Beta)");

        /// <summary>
        /// Location recorded by the last BeforeNavigate2 that got past the command checks. A new
        /// event while the browser still reports this location returns before aborting DOM work
        /// again.
        /// </summary>
        private string m_sBeforeNavigate_PrevLocationUrl = string.Empty;
        /// <summary>
        /// Same role for NavigateComplete2: the statistics queries start only once per distinct
        /// browser location.
        /// </summary>
        private string m_sNavigateComplete_PrevLocationUrl = string.Empty;
        private string m_sDocumentComplete_PrevLocationUrl = string.Empty;

        private CEPTAppData CEPTAppData = new CEPTAppData();

        /// <summary>
        /// Parsed page address set by BeforeNavigate2 and again by DocumentComplete. The inlinks
        /// button and the Go to Alexa item take its host.
        /// </summary>
        private CUri m_oCurrentUri = null;
        /// <summary>
        /// Location that the PageRank, Alexa and inlinks queries target. NavigateComplete2 updates
        /// it before starting them, and the Alexa callback and Alexa button read their host from
        /// it.
        /// </summary>
        private string m_sHtmlLocationUrl = string.Empty;

        /// <summary>
        /// DOM manager for the current search results page, built in DocumentComplete.
        /// AbortPreviousNavigate stops its work on the next navigation or on quit.
        /// </summary>
        private CDomManager m_oDomManager = null;
        /// <summary>
        /// Each running plugin is held in one of these fields so the next Begin call can abort it
        /// before starting a replacement for the new page.
        /// </summary>
        private CGooglePagerank m_oGooglePagerank = null;
        private CAdWordsBidsPlugin m_oAdWordsBids = null;
        private CAlexaPlugin m_oAlexaData = null;
        private CYahooInlinksPlugin m_oYahooInlinks = null;
        private CWebStatsPlugin m_oWebStats = null;

        /// <summary>
        /// Today's counts from the previous web stats result. A later result shows the positive
        /// difference. Zero means no baseline yet, so the first result after load shows no
        /// increase.
        /// </summary>
        private int m_iWebStatsPrevRaw = 0;
        private int m_iWebStatsPrevUnique = 0;
        private int m_iWebStatsPrevConversion = 0;
        
        #endregion

        #region Constructor and Init

        public IEToolbar() : base()
        {
            // Controls must exist before the settings are copied into the statics and
            // ToolbarUI_UpdateComponents touches them.
            InitializeComponent();
            m_bMasterSwitch = CToolbarSettings.bToolbarMasterSwitch;
            m_bToolbarDisplayOnDom = CToolbarSettings.bToolbarDisplayOnDom;
            ToolbarUI_UpdateComponents();      
        }

        /// <summary>
        /// Same steps as the default constructor, with mode handed to the base class first.
        /// </summary>
        public IEToolbar(int mode) : base(mode)
        {
            // add controls
            InitializeComponent();
            m_bMasterSwitch = CToolbarSettings.bToolbarMasterSwitch;
            m_bToolbarDisplayOnDom = CToolbarSettings.bToolbarDisplayOnDom;
            ToolbarUI_UpdateComponents();
        }

        /// <summary>
        /// Define the toolbar controls and add it to the 
        /// Controls collection.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IEToolbar));
            this.toolStripCalvoLio = new System.Windows.Forms.ToolStrip();
            this.tsLabelDebug = new System.Windows.Forms.ToolStripLabel();
            this.tsButtonDebug = new System.Windows.Forms.ToolStripButton();
            this.tsButtonMasterSwitch = new System.Windows.Forms.ToolStripButton();
            this.tsSplitButtonCalvoLio = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_MainSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Settings_ToolbarDisplayOnDOM = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Settings_CheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_Main_Suggest = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Main_ReportBug = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_Settings_Affiliates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_About = new System.Windows.Forms.ToolStripMenuItem();
            this.tsButtonAccountStatus = new System.Windows.Forms.ToolStripButton();
            this.tsTextSearch = new System.Windows.Forms.ToolStripTextBox();
            this.tsSplitButtonSearch = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_SearchGoogle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SearchYahoo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSplitButtonContent = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_Content = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepSearch = new System.Windows.Forms.ToolStripSeparator();
            this.tsSplitButtonKeywords = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_Keywords_ExploreKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Keywords_UseWordtrackerFree = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Keywords_UseWordtrackerFull = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Keywords_UseEPTKeywords = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_Keywords_GoToAdWords = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_Keywords_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepKeywords = new System.Windows.Forms.ToolStripSeparator();
            this.tsDDButton_EditorsPicks = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsSplitButtonPageRank = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_PageRank_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepPagerank = new System.Windows.Forms.ToolStripSeparator();
            this.tsSplitButtonAlexa = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_AlexaGoToAlexa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_AlexaSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepAlexa = new System.Windows.Forms.ToolStripSeparator();
            this.tsSplitButtonInlinks = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_YahooInlinksSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepInlinks = new System.Windows.Forms.ToolStripSeparator();
            this.tsSplitButtonNews = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_News_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepNews = new System.Windows.Forms.ToolStripSeparator();
            this.tsSplitButtonWebStats = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_WebStats_goToHopURL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_WebStats_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepWebStats = new System.Windows.Forms.ToolStripSeparator();
            this.tsButtonCustomMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripCalvoLio.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripCalvoLio
            // 
            this.toolStripCalvoLio.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCalvoLio.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabelDebug,
            this.tsButtonDebug,
            this.tsButtonMasterSwitch,
            this.tsSplitButtonCalvoLio,
            this.tsButtonAccountStatus,
            this.tsTextSearch,
            this.tsSplitButtonSearch,
            this.tsSplitButtonContent,
            this.tsSepSearch,
            this.tsSplitButtonKeywords,
            this.tsSepKeywords,
            this.tsDDButton_EditorsPicks,
            this.tsSplitButtonPageRank,
            this.tsSepPagerank,
            this.tsSplitButtonAlexa,
            this.tsSepAlexa,
            this.tsSplitButtonInlinks,
            this.tsSepInlinks,
            this.tsSplitButtonNews,
            this.tsSepNews,
            this.tsSplitButtonWebStats,
            this.tsSepWebStats,
            this.tsButtonCustomMessage});
            this.toolStripCalvoLio.Location = new System.Drawing.Point(0, 0);
            this.toolStripCalvoLio.Name = "toolStripCalvoLio";
            this.toolStripCalvoLio.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripCalvoLio.Size = new System.Drawing.Size(481, 25);
            this.toolStripCalvoLio.TabIndex = 0;
            this.toolStripCalvoLio.Text = "CalvoLio Toolbar";
            // 
            // tsLabelDebug
            // 
            this.tsLabelDebug.Name = "tsLabelDebug";
            this.tsLabelDebug.Size = new System.Drawing.Size(0, 22);
            this.tsLabelDebug.Visible = false;
            // 
            // tsButtonDebug
            // 
            this.tsButtonDebug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonDebug.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonDebug.Image")));
            this.tsButtonDebug.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonDebug.Name = "tsButtonDebug";
            this.tsButtonDebug.Size = new System.Drawing.Size(23, 22);
            this.tsButtonDebug.Text = "Debug";
            this.tsButtonDebug.Visible = false;
            this.tsButtonDebug.Click += new System.EventHandler(this.tsButtonDebug_Click);
            // 
            // tsButtonMasterSwitch
            // 
            this.tsButtonMasterSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonMasterSwitch.Image = Icons.Off;
            this.tsButtonMasterSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonMasterSwitch.Name = "tsButtonMasterSwitch";
            this.tsButtonMasterSwitch.Size = new System.Drawing.Size(23, 22);
            this.tsButtonMasterSwitch.Text = "Toolbar Master Switch";
            this.tsButtonMasterSwitch.ToolTipText = "Switch the toolbar On/Off";
            this.tsButtonMasterSwitch.Click += new System.EventHandler(this.tsButtonMasterSwitch_Click);
            // 
            // tsSplitButtonCalvoLio
            // 
            this.tsSplitButtonCalvoLio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsSplitButtonCalvoLio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_MainSettings,
            this.tsmi_Settings_ToolbarDisplayOnDOM,
            this.tsmi_Settings_CheckForUpdates,
            this.toolStripSeparator4,
            this.tsmi_Main_Suggest,
            this.tsmi_Main_ReportBug,
            this.toolStripSeparator5,
            this.tsmi_Settings_Affiliates,
            this.toolStripSeparator7,
            this.tsmi_About});
            this.tsSplitButtonCalvoLio.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButtonCalvoLio.Image")));
            this.tsSplitButtonCalvoLio.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonCalvoLio.Name = "tsSplitButtonCalvoLio";
            this.tsSplitButtonCalvoLio.Size = new System.Drawing.Size(99, 22);
            this.tsSplitButtonCalvoLio.Text = "CalvoLio.com";
            this.tsSplitButtonCalvoLio.ButtonClick += new System.EventHandler(this.tsSplitButtonCalvoLio_ButtonClick);
            // 
            // tsmi_MainSettings
            // 
            this.tsmi_MainSettings.Name = "tsmi_MainSettings";
            this.tsmi_MainSettings.Size = new System.Drawing.Size(223, 22);
            this.tsmi_MainSettings.Text = "Settings...";
            this.tsmi_MainSettings.Click += new System.EventHandler(this.tsmi_MainSettings_Click);
            // 
            // tsmi_Settings_ToolbarDisplayOnDOM
            // 
            this.tsmi_Settings_ToolbarDisplayOnDOM.Image = Icons.On;
            this.tsmi_Settings_ToolbarDisplayOnDOM.Name = "tsmi_Settings_ToolbarDisplayOnDOM";
            this.tsmi_Settings_ToolbarDisplayOnDOM.Size = new System.Drawing.Size(223, 22);
            this.tsmi_Settings_ToolbarDisplayOnDOM.Text = "Display Data on Search Results";
            this.tsmi_Settings_ToolbarDisplayOnDOM.Click += new System.EventHandler(this.tsmi_Settings_ToolbarDisplayOnDOM_Click);
            // 
            // tsmi_Settings_CheckForUpdates
            // 
            this.tsmi_Settings_CheckForUpdates.Name = "tsmi_Settings_CheckForUpdates";
            this.tsmi_Settings_CheckForUpdates.Size = new System.Drawing.Size(223, 22);
            this.tsmi_Settings_CheckForUpdates.Text = "Check for Updates";
            this.tsmi_Settings_CheckForUpdates.Click += new System.EventHandler(this.tsmi_Settings_CheckForUpdates_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(220, 6);
            // 
            // tsmi_Main_Suggest
            // 
            this.tsmi_Main_Suggest.Name = "tsmi_Main_Suggest";
            this.tsmi_Main_Suggest.Size = new System.Drawing.Size(223, 22);
            this.tsmi_Main_Suggest.Text = "Suggest a feature";
            this.tsmi_Main_Suggest.Click += new System.EventHandler(this.tsmi_Main_Suggest_Click);
            // 
            // tsmi_Main_ReportBug
            // 
            this.tsmi_Main_ReportBug.Name = "tsmi_Main_ReportBug";
            this.tsmi_Main_ReportBug.Size = new System.Drawing.Size(223, 22);
            this.tsmi_Main_ReportBug.Text = "Report a bug";
            this.tsmi_Main_ReportBug.Click += new System.EventHandler(this.tsmi_Main_ReportBug_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(220, 6);
            // 
            // tsmi_Settings_Affiliates
            // 
            this.tsmi_Settings_Affiliates.Name = "tsmi_Settings_Affiliates";
            this.tsmi_Settings_Affiliates.Size = new System.Drawing.Size(223, 22);
            this.tsmi_Settings_Affiliates.Text = "Affiliate program...";
            this.tsmi_Settings_Affiliates.Click += new System.EventHandler(this.tsmi_Settings_Affiliates_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(220, 6);
            // 
            // tsmi_About
            // 
            this.tsmi_About.Name = "tsmi_About";
            this.tsmi_About.Size = new System.Drawing.Size(223, 22);
            this.tsmi_About.Text = "About...";
            this.tsmi_About.Click += new System.EventHandler(this.tsmi_About_Click);
            // 
            // tsButtonAccountStatus
            // 
            this.tsButtonAccountStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonAccountStatus.Image = Icons.disabled;
            this.tsButtonAccountStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonAccountStatus.Name = "tsButtonAccountStatus";
            this.tsButtonAccountStatus.Size = new System.Drawing.Size(23, 22);
            this.tsButtonAccountStatus.Text = "Account Settings...";
            this.tsButtonAccountStatus.ToolTipText = "Advanced Features Disabled";
            this.tsButtonAccountStatus.Click += new System.EventHandler(this.tsButtonAccountStatus_Click);
            // 
            // tsTextSearch
            // 
            this.tsTextSearch.AutoSize = false;
            this.tsTextSearch.Name = "tsTextSearch";
            this.tsTextSearch.Size = new System.Drawing.Size(150, 25);
            // Mono lays a ToolStripTextBox out at its TextBox's preferred width, which it takes for 0.
            this.tsTextSearch.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            this.tsTextSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsTextSearch_KeyDown);
            this.tsTextSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tsTextSearch_KeyPress);
            // 
            // tsSplitButtonSearch
            // 
            this.tsSplitButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSplitButtonSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_SearchGoogle,
            this.tsmi_SearchYahoo});
            this.tsSplitButtonSearch.Image = Icons.Inlinks;
            this.tsSplitButtonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonSearch.Name = "tsSplitButtonSearch";
            this.tsSplitButtonSearch.Size = new System.Drawing.Size(32, 22);
            this.tsSplitButtonSearch.Text = "toolStripSplitButton1";
            this.tsSplitButtonSearch.ToolTipText = "Click to Search";
            this.tsSplitButtonSearch.ButtonClick += new System.EventHandler(this.tsSplitButtonSearch_ButtonClick);
            // 
            // tsmi_SearchGoogle
            // 
            this.tsmi_SearchGoogle.Image = Icons.Google;
            this.tsmi_SearchGoogle.Name = "tsmi_SearchGoogle";
            this.tsmi_SearchGoogle.Size = new System.Drawing.Size(155, 22);
            this.tsmi_SearchGoogle.Text = "Search in Google";
            this.tsmi_SearchGoogle.Click += new System.EventHandler(this.tsmi_SearchGoogle_Click);
            // 
            // tsmi_SearchYahoo
            // 
            this.tsmi_SearchYahoo.Image = Icons.Yahoo;
            this.tsmi_SearchYahoo.Name = "tsmi_SearchYahoo";
            this.tsmi_SearchYahoo.Size = new System.Drawing.Size(155, 22);
            this.tsmi_SearchYahoo.Text = "Search in Yahoo!";
            this.tsmi_SearchYahoo.Click += new System.EventHandler(this.tsmi_SearchYahoo_Click);
            // 
            // tsSplitButtonContent
            // 
            this.tsSplitButtonContent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSplitButtonContent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Content});
            this.tsSplitButtonContent.Image = Icons.Content;
            this.tsSplitButtonContent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonContent.Name = "tsSplitButtonContent";
            this.tsSplitButtonContent.Size = new System.Drawing.Size(32, 22);
            this.tsSplitButtonContent.Text = "Content & Article Wizard";
            this.tsSplitButtonContent.ToolTipText = "Content Wizard";
            this.tsSplitButtonContent.ButtonClick += new System.EventHandler(this.tsSplitButtonContent_ButtonClick);
            // 
            // tsmi_Content
            // 
            this.tsmi_Content.Name = "tsmi_Content";
            this.tsmi_Content.Size = new System.Drawing.Size(125, 22);
            this.tsmi_Content.Text = "Settings...";
            this.tsmi_Content.Click += new System.EventHandler(this.tsmi_Content_Click);
            // 
            // tsSepSearch
            // 
            this.tsSepSearch.Name = "tsSepSearch";
            this.tsSepSearch.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSplitButtonKeywords
            // 
            this.tsSplitButtonKeywords.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Keywords_ExploreKeyword,
            this.tsmi_Keywords_UseWordtrackerFree,
            this.tsmi_Keywords_UseWordtrackerFull,
            this.tsmi_Keywords_UseEPTKeywords,
            this.toolStripSeparator8,
            this.tsmi_Keywords_GoToAdWords,
            this.toolStripSeparator6,
            this.tsmi_Keywords_Settings});
            this.tsSplitButtonKeywords.Image = Icons.dollar;
            this.tsSplitButtonKeywords.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonKeywords.Name = "tsSplitButtonKeywords";
            this.tsSplitButtonKeywords.Size = new System.Drawing.Size(118, 20);
            this.tsSplitButtonKeywords.Text = "Keywords && Bids";
            this.tsSplitButtonKeywords.ToolTipText = "Keywords Research & Real Time AdWords Bids";
            this.tsSplitButtonKeywords.ButtonClick += new System.EventHandler(this.tsSplitButtonAdWords_ButtonClick);
            // 
            // tsmi_Keywords_ExploreKeyword
            // 
            this.tsmi_Keywords_ExploreKeyword.Image = Icons.keyword;
            this.tsmi_Keywords_ExploreKeyword.Name = "tsmi_Keywords_ExploreKeyword";
            this.tsmi_Keywords_ExploreKeyword.Size = new System.Drawing.Size(239, 22);
            this.tsmi_Keywords_ExploreKeyword.Text = "Explore Keywords && AdWords Bids";
            // 
            // tsmi_Keywords_UseWordtrackerFree
            // 
            this.tsmi_Keywords_UseWordtrackerFree.Name = "tsmi_Keywords_UseWordtrackerFree";
            this.tsmi_Keywords_UseWordtrackerFree.Size = new System.Drawing.Size(239, 22);
            this.tsmi_Keywords_UseWordtrackerFree.Text = "Use Free WordTracker";
            this.tsmi_Keywords_UseWordtrackerFree.Click += new System.EventHandler(this.tsmi_Keywords_UseWordtrackerFree_Click);
            // 
            // tsmi_Keywords_UseWordtrackerFull
            // 
            this.tsmi_Keywords_UseWordtrackerFull.Name = "tsmi_Keywords_UseWordtrackerFull";
            this.tsmi_Keywords_UseWordtrackerFull.Size = new System.Drawing.Size(239, 22);
            this.tsmi_Keywords_UseWordtrackerFull.Text = "Use Full WordTracker";
            this.tsmi_Keywords_UseWordtrackerFull.Click += new System.EventHandler(this.tsmi_Keywords_UseWordtrackerFull_Click);
            // 
            // tsmi_Keywords_UseEPTKeywords
            // 
            this.tsmi_Keywords_UseEPTKeywords.Enabled = false;
            this.tsmi_Keywords_UseEPTKeywords.Name = "tsmi_Keywords_UseEPTKeywords";
            this.tsmi_Keywords_UseEPTKeywords.Size = new System.Drawing.Size(239, 22);
            this.tsmi_Keywords_UseEPTKeywords.Text = "Use CalvoLio Database";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(236, 6);
            // 
            // tsmi_Keywords_GoToAdWords
            // 
            this.tsmi_Keywords_GoToAdWords.Name = "tsmi_Keywords_GoToAdWords";
            this.tsmi_Keywords_GoToAdWords.Size = new System.Drawing.Size(239, 22);
            this.tsmi_Keywords_GoToAdWords.Text = "Go to Google AdWords...";
            this.tsmi_Keywords_GoToAdWords.Click += new System.EventHandler(this.tsmi_Keywords_GoToAdWords_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(236, 6);
            // 
            // tsmi_Keywords_Settings
            // 
            this.tsmi_Keywords_Settings.Name = "tsmi_Keywords_Settings";
            this.tsmi_Keywords_Settings.Size = new System.Drawing.Size(239, 22);
            this.tsmi_Keywords_Settings.Text = "Settings...";
            this.tsmi_Keywords_Settings.Click += new System.EventHandler(this.tsmi_Keywords_Settings_Click);
            // 
            // tsSepKeywords
            // 
            this.tsSepKeywords.Name = "tsSepKeywords";
            this.tsSepKeywords.Size = new System.Drawing.Size(6, 25);
            this.tsSepKeywords.Visible = false;
            // 
            // tsDDButton_EditorsPicks
            // 
            this.tsDDButton_EditorsPicks.Image = ((System.Drawing.Image)(resources.GetObject("tsDDButton_EditorsPicks.Image")));
            this.tsDDButton_EditorsPicks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDDButton_EditorsPicks.Name = "tsDDButton_EditorsPicks";
            this.tsDDButton_EditorsPicks.Size = new System.Drawing.Size(101, 20);
            this.tsDDButton_EditorsPicks.Text = "Editor\'s Picks!";
            this.tsDDButton_EditorsPicks.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsDDButton_EditorsPicks_DropDownItemClicked);
            this.tsDDButton_EditorsPicks.Click += new System.EventHandler(this.tsDDButton_EditorsPicks_Click);
            // 
            // tsSplitButtonPageRank
            // 
            this.tsSplitButtonPageRank.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsSplitButtonPageRank.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_PageRank_Settings});
            this.tsSplitButtonPageRank.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButtonPageRank.Image")));
            this.tsSplitButtonPageRank.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonPageRank.Name = "tsSplitButtonPageRank";
            this.tsSplitButtonPageRank.Size = new System.Drawing.Size(71, 17);
            this.tsSplitButtonPageRank.Text = "PageRank";
            // 
            // tsmi_PageRank_Settings
            // 
            this.tsmi_PageRank_Settings.Name = "tsmi_PageRank_Settings";
            this.tsmi_PageRank_Settings.Size = new System.Drawing.Size(125, 22);
            this.tsmi_PageRank_Settings.Text = "Settings...";
            this.tsmi_PageRank_Settings.Click += new System.EventHandler(this.tsmi_PageRank_Settings_Click);
            // 
            // tsSepPagerank
            // 
            this.tsSepPagerank.Name = "tsSepPagerank";
            this.tsSepPagerank.Size = new System.Drawing.Size(6, 25);
            this.tsSepPagerank.Visible = false;
            // 
            // tsSplitButtonAlexa
            // 
            this.tsSplitButtonAlexa.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AlexaGoToAlexa,
            this.toolStripSeparator2,
            this.tsmi_AlexaSettings});
            this.tsSplitButtonAlexa.Image = ((System.Drawing.Image)(resources.GetObject("tsSplitButtonAlexa.Image")));
            this.tsSplitButtonAlexa.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonAlexa.Name = "tsSplitButtonAlexa";
            this.tsSplitButtonAlexa.Size = new System.Drawing.Size(66, 20);
            this.tsSplitButtonAlexa.Text = "Alexa";
            this.tsSplitButtonAlexa.ButtonClick += new System.EventHandler(this.tsSplitButtonAlexa_ButtonClick);
            // 
            // tsmi_AlexaGoToAlexa
            // 
            this.tsmi_AlexaGoToAlexa.Name = "tsmi_AlexaGoToAlexa";
            this.tsmi_AlexaGoToAlexa.Size = new System.Drawing.Size(142, 22);
            this.tsmi_AlexaGoToAlexa.Text = "Go to Alexa...";
            this.tsmi_AlexaGoToAlexa.Click += new System.EventHandler(this.tsmi_AlexaGoToAlexa_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // tsmi_AlexaSettings
            // 
            this.tsmi_AlexaSettings.Name = "tsmi_AlexaSettings";
            this.tsmi_AlexaSettings.Size = new System.Drawing.Size(142, 22);
            this.tsmi_AlexaSettings.Text = "Settings...";
            this.tsmi_AlexaSettings.Click += new System.EventHandler(this.tsmi_AlexaSettings_Click);
            // 
            // tsSepAlexa
            // 
            this.tsSepAlexa.Name = "tsSepAlexa";
            this.tsSepAlexa.Size = new System.Drawing.Size(6, 25);
            this.tsSepAlexa.Visible = false;
            // 
            // tsSplitButtonInlinks
            // 
            this.tsSplitButtonInlinks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_YahooInlinksSettings});
            this.tsSplitButtonInlinks.Image = Icons.Inlinks;
            this.tsSplitButtonInlinks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonInlinks.Name = "tsSplitButtonInlinks";
            this.tsSplitButtonInlinks.Size = new System.Drawing.Size(69, 20);
            this.tsSplitButtonInlinks.Text = "Inlinks";
            this.tsSplitButtonInlinks.ButtonClick += new System.EventHandler(this.tsSplitButtonInlinks_ButtonClick);
            // 
            // tsmi_YahooInlinksSettings
            // 
            this.tsmi_YahooInlinksSettings.Name = "tsmi_YahooInlinksSettings";
            this.tsmi_YahooInlinksSettings.Size = new System.Drawing.Size(125, 22);
            this.tsmi_YahooInlinksSettings.Text = "Settings...";
            this.tsmi_YahooInlinksSettings.Click += new System.EventHandler(this.tsmi_YahooInlinksSettings_Click);
            // 
            // tsSepInlinks
            // 
            this.tsSepInlinks.Name = "tsSepInlinks";
            this.tsSepInlinks.Size = new System.Drawing.Size(6, 25);
            this.tsSepInlinks.Visible = false;
            // 
            // tsSplitButtonNews
            // 
            this.tsSplitButtonNews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_News_Settings});
            this.tsSplitButtonNews.Image = Icons.news;
            this.tsSplitButtonNews.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonNews.Name = "tsSplitButtonNews";
            this.tsSplitButtonNews.Size = new System.Drawing.Size(106, 20);
            this.tsSplitButtonNews.Text = "News && Alerts";
            this.tsSplitButtonNews.ButtonClick += new System.EventHandler(this.tsSplitButtonNews_ButtonClick);
            // 
            // tsmi_News_Settings
            // 
            this.tsmi_News_Settings.Name = "tsmi_News_Settings";
            this.tsmi_News_Settings.Size = new System.Drawing.Size(125, 22);
            this.tsmi_News_Settings.Text = "Settings...";
            this.tsmi_News_Settings.Click += new System.EventHandler(this.tsmi_News_Settings_Click);
            // 
            // tsSepNews
            // 
            this.tsSepNews.Name = "tsSepNews";
            this.tsSepNews.Size = new System.Drawing.Size(6, 6);
            this.tsSepNews.Visible = false;
            // 
            // tsSplitButtonWebStats
            // 
            this.tsSplitButtonWebStats.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_WebStats_goToHopURL,
            this.toolStripSeparator3,
            this.tsmi_WebStats_Settings});
            this.tsSplitButtonWebStats.Image = Icons.WebStats;
            this.tsSplitButtonWebStats.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitButtonWebStats.Name = "tsSplitButtonWebStats";
            this.tsSplitButtonWebStats.Size = new System.Drawing.Size(89, 20);
            this.tsSplitButtonWebStats.Text = "Web Stats";
            this.tsSplitButtonWebStats.ToolTipText = "Web Stats: [Raw clicks] / [Unique clicks] / [Conversion]";
            this.tsSplitButtonWebStats.ButtonClick += new System.EventHandler(this.tsSplitButtonWebStats_ButtonClick);
            // 
            // tsmi_WebStats_goToHopURL
            // 
            this.tsmi_WebStats_goToHopURL.Name = "tsmi_WebStats_goToHopURL";
            this.tsmi_WebStats_goToHopURL.Size = new System.Drawing.Size(176, 22);
            this.tsmi_WebStats_goToHopURL.Text = "Go to HopURL.com...";
            this.tsmi_WebStats_goToHopURL.Click += new System.EventHandler(this.tsmi_WebStats_goToHopURL_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(173, 6);
            // 
            // tsmi_WebStats_Settings
            // 
            this.tsmi_WebStats_Settings.Name = "tsmi_WebStats_Settings";
            this.tsmi_WebStats_Settings.Size = new System.Drawing.Size(176, 22);
            this.tsmi_WebStats_Settings.Text = "Settings...";
            this.tsmi_WebStats_Settings.Click += new System.EventHandler(this.tsmi_WebStats_Settings_Click);
            // 
            // tsSepWebStats
            // 
            this.tsSepWebStats.Name = "tsSepWebStats";
            this.tsSepWebStats.Size = new System.Drawing.Size(6, 6);
            this.tsSepWebStats.Visible = false;
            // 
            // tsButtonCustomMessage
            // 
            this.tsButtonCustomMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonCustomMessage.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonCustomMessage.Image")));
            this.tsButtonCustomMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonCustomMessage.Name = "tsButtonCustomMessage";
            this.tsButtonCustomMessage.Size = new System.Drawing.Size(110, 17);
            this.tsButtonCustomMessage.Text = "[CUSTOM MESSAGE]";
            this.tsButtonCustomMessage.Visible = false;
            // 
            // IEToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripCalvoLio);
            this.Name = "IEToolbar";
            this.Size = new System.Drawing.Size(481, 24);
            this.BeforeNavigate2 += new ObroVik.IE.ADXIEBeforeNavigate2_EventHandler(this.IEToolbar_BeforeNavigate2);
            this.NavigateComplete2 += new ObroVik.IE.ADXIENavigateComplete2_EventHandler(this.IEToolbar_NavigateComplete2);
            this.DocumentComplete += new ObroVik.IE.ADXIEDocumentComplete_EventHandler(this.IEToolbar_DocumentComplete);
            this.toolStripCalvoLio.ResumeLayout(false);
            this.toolStripCalvoLio.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
                
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        /// <returns></returns>
        public override System.ComponentModel.IContainer GetContainer()
        {
            // Creates the container on the first request and returns that same instance on every
            // later call.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            return this.components;
        }


        #endregion
 
        #region Public Fields

        public Interop.SHDocVw.WebBrowser IEApp
        {
            get
            {
                // The as cast yields null when the host object is not a SHDocVw WebBrowser.
                // Searches, navigation helpers and the location dedup checks all read the browser
                // through this property.
                return this.IEObj as Interop.SHDocVw.WebBrowser;
            }
        }

        public mshtml.HTMLDocument HTMLDocument
        {
            get
            {
                // Null when the loaded document is not an mshtml HTMLDocument. DocumentComplete
                // compares its location and hands it to the search result parsers.
                return this.HTMLDocumentObj as mshtml.HTMLDocument;
            }
        }

        #endregion

        #region Toolbar Events

        public void IEModule_OnQuit()
        {
            // Stops any DOM annotation still running for the last page when the browser quits.
            AbortPreviousNavigate();
        }

        private void Toolbar_UpdateYahooInlinks_Begin()
        {
            // Returns without touching the label when inlinks are hidden, so the previous text
            // stays.
            if (CYahooInlinksSettings.bDisplayOnToolbar == false) return;

            tsSplitButtonInlinks.Text =  "Inlinks: ?";

            // The query for the previous page is aborted before a new one starts for
            // m_sHtmlLocationUrl, so only one inlinks plugin is held at a time.
            if (m_oYahooInlinks != null) m_oYahooInlinks.Abort();

            m_oYahooInlinks = new CYahooInlinksPlugin(m_sHtmlLocationUrl,
                new callbackYahooInlinks(Toolbar_UpdateYahooInlinks_Complete));

            m_oYahooInlinks.RunAsync();
        }

        private void Toolbar_UpdateAlexaData_Begin()
        {
            // Same pattern as the inlinks starter: nothing happens while Alexa is hidden, and
            // otherwise the old query is aborted and replaced.
            if (CAlexaSettings.bDisplayOnToolbar == false) return;

            tsSplitButtonAlexa.Text = "?";

            if (m_oAlexaData != null) m_oAlexaData.Abort();

            m_oAlexaData = new CAlexaPlugin(m_sHtmlLocationUrl,
                new callbackAlexaData(Toolbar_UpdateAlexaData_Complete));

            m_oAlexaData.RunAsync();
        }

        private void Toolbar_UpdateWebStats_Begin()
        {
            // The label is reset before the checks, so with the feature off or without credentials
            // it reads Web Stats rather than a stale count.
            tsSplitButtonWebStats.Text = "Web Stats";

            if (CWebStatsSettings.bDisplayOnToolbar == false) return;

            // Skips only when both username and password are empty; either one being set is enough
            // to query.
            if (CWebStatsSettings.sHopurlUsername == "" && CWebStatsSettings.sHopurlPassword == "") return;

            tsSplitButtonWebStats.Text = "Web Stats: ?";

            if (m_oWebStats != null) m_oWebStats.Abort();

            // The query uses the stored credentials and url ids rather than the current page. It
            // therefore restarts on every DocumentComplete, whatever the location.
            m_oWebStats = new CWebStatsPlugin(CWebStatsSettings.sHopurlUsername, CWebStatsSettings.sHopurlPassword,
                CWebStatsSettings.iaUrlIds, new callbackWebStats(Toolbar_UpdateWebStats_Complete));

            m_oWebStats.RunAsync();
        }

        private void Toolbar_UpdateNews_Begin()
        {
            if (CNewsSettings.bDisplayOnToolbar == false) return;

            // Age of the last news display. For example, with a 30-minute interval and an update
            // 10 minutes ago, the cached plugin is shown again without a new query.
            TimeSpan l_sinceLastUpdate = DateTime.Now - CNewsSettings.dtLastUpdate;

            // A cached result younger than iMinutesBetweenUpdates is shown again instead of
            // querying. The completion callback stamps dtLastUpdate, so the previous timestamp
            // is restored after reusing the cache.
            if (m_oNews != null && (l_sinceLastUpdate.TotalMinutes < CNewsSettings.iMinutesBetweenUpdates))
            {
                DateTime l_dtLastUpdate = CNewsSettings.dtLastUpdate;
                Toolbar_UpdateNews_Complete(m_oNews);
                CNewsSettings.dtLastUpdate = l_dtLastUpdate;
                return;
            }

            tsSplitButtonNews.Text = "News: ?";

            // The older query is aborted before it is replaced, as in the other Begin methods.
            if (m_oNews != null) m_oNews.Abort();

            m_oNews = new CNewsPlugin(new callbackNewsData(Toolbar_UpdateNews_Complete));

            m_oNews.RunAsync();
        }


        #region Google Pagerank

        /// <summary>
        /// Starts the PageRank query for the current html location url.
        /// </summary>
        private void Toolbar_UpdateGooglePagerank_Begin()
        {
            // Unlike the Alexa and inlinks starters, this one has no display setting check and
            // queries whenever NavigateComplete2 reaches it.
            tsSplitButtonPageRank.Text = "PR: ?";

            if (m_oGooglePagerank != null) m_oGooglePagerank.Abort();

            m_oGooglePagerank = new CGooglePagerank(m_sHtmlLocationUrl,
                new callbackGooglePagerank(Toolbar_UpdateGooglePagerank_Complete));
            m_oGooglePagerank.RunAsync();
        }

        #endregion //Google Pagerank

        private void AbortPreviousNavigate()
        {
            // Null until DocumentComplete has built a manager for a results page.
            if (m_oDomManager != null)
                m_oDomManager.AbortAll();
        }

        #region Complete Callbacks

        /// <summary>
        /// The plugins call back on their worker threads; the toolbar's items may only be changed
        /// on its own thread, so the callback is run there. True when it was handed on.
        /// </summary>
        private bool bInvokeOnToolbarThread(Delegate a_oCallback, object a_oPlugin)
        {
            // When already on the toolbar thread, the caller continues and updates the items
            // itself.
            if (this.InvokeRequired == false)
                return false;

            // Invoke runs the callback synchronously on the toolbar thread, where InvokeRequired
            // is false, so that second pass does the work while the worker thread waits. The
            // caller then returns.
            Invoke(a_oCallback, new object[] { a_oPlugin });
            return true;
        }

        /// <summary>
        /// Callback from CAdWordsBidsPlugin. It displays average minimum and maximum
        /// daily clicks for a given keyword. Also displays average CPC (cost per click).
        /// </summary>
        /// <param name="a_oAdWordsBids"></param>
        private void Toolbar_UpdateAdWordsBids_Complete(CAdWordsBidsPlugin a_oAdWordsBids)
        {
            if (bInvokeOnToolbarThread(new callbackAdWordsBidsPlugin(Toolbar_UpdateAdWordsBids_Complete), a_oAdWordsBids))
                return;

            // The f format gives two decimals, so a CPC of 1.5 shows as $1.50, followed by the min
            // and max daily clicks in parentheses as formatted by sCommaInteger. The tooltip
            // repeats the same figures with labels.
            tsSplitButtonKeywords.Text = "$" + a_oAdWordsBids.fAverageCPC.ToString("f") + " (" +
                libSystem.csText.sCommaInteger(a_oAdWordsBids.iMinClicksPerDay) + "-" +
                libSystem.csText.sCommaInteger(a_oAdWordsBids.iMaxClicksPerDay) + ")";
            tsSplitButtonKeywords.ToolTipText = "AdWords Cost-Per-Click: $" + a_oAdWordsBids.fAverageCPC.ToString("f") + " / Daily Clicks: " +
                libSystem.csText.sCommaInteger(a_oAdWordsBids.iMinClicksPerDay) + "-" +
                libSystem.csText.sCommaInteger(a_oAdWordsBids.iMaxClicksPerDay);
        }

        /// <summary>
        /// Callback from CGooglePagerank thread. Displays the Google PageRank of URL and Domain.
        /// If URL rating equals Domain rating, then display only the URL PR.
        /// </summary>
        /// <param name="a_oGooglePagerank"></param>
        private void Toolbar_UpdateGooglePagerank_Complete(CGooglePagerank a_oGooglePagerank)
        {
            if (bInvokeOnToolbarThread(new callbackGooglePagerank(Toolbar_UpdateGooglePagerank_Complete), a_oGooglePagerank))
                return;

            try
            {
                string l_sUrlRating = "NA";
                string l_sDomainRating = "NA";

                // Negative values stand for no rating and show as NA.
                if (a_oGooglePagerank.iUrlPagerank >= 0)
                    l_sUrlRating = a_oGooglePagerank.iUrlPagerank.ToString();

                if (a_oGooglePagerank.iDomainPagerank >= 0)
                    l_sDomainRating = a_oGooglePagerank.iDomainPagerank.ToString();

                // Worked cases: URL 4 and domain 6 give PR: 4 (6). Ratings of 5 and 5 give PR: 5.
                // Ratings of -1 and -1 sum below zero and give PR: NA. Ratings of -1 and 3 give
                // PR: NA (3).
                if ((a_oGooglePagerank.iUrlPagerank + a_oGooglePagerank.iDomainPagerank) < 0)
                    tsSplitButtonPageRank.Text = "PR: NA";
                else
                    if (a_oGooglePagerank.iUrlPagerank == a_oGooglePagerank.iDomainPagerank)
                        tsSplitButtonPageRank.Text = "PR: " + l_sUrlRating + "";
                    else
                        tsSplitButtonPageRank.Text = "PR: " + l_sUrlRating + " (" + l_sDomainRating + ")";
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }

        }

        private void Toolbar_UpdateAlexaData_Complete(CAlexaPlugin a_oAlexaData)
        {
            if (bInvokeOnToolbarThread(new callbackAlexaData(Toolbar_UpdateAlexaData_Complete), a_oAlexaData))
                return;

            try
            {
                // Rank text is followed by the change in parentheses with its sign flipped. An
                // average of 1200 with previous 35 shows 1200 (-35), with previous -20 shows 1200
                // (+20), and with 0 shows 1200 (+0).
                tsSplitButtonAlexa.Text = a_oAlexaData.iAverageRank.ToString();

                if (a_oAlexaData.iPreviousRank > 0)
                    tsSplitButtonAlexa.Text = tsSplitButtonAlexa.Text + " (-";
                else
                    tsSplitButtonAlexa.Text = tsSplitButtonAlexa.Text + " (+";

                tsSplitButtonAlexa.Text = tsSplitButtonAlexa.Text + Math.Abs(a_oAlexaData.iPreviousRank).ToString() + ")";

                // The tooltip's host is parsed again from m_sHtmlLocationUrl, the page the query
                // was started for.
                CUri l_oWeb = CUriFactory.Create(m_sHtmlLocationUrl);

                tsSplitButtonAlexa.ToolTipText = l_oWeb.Host + "\r\nTitle: " + a_oAlexaData.sTitle + "\r\nEmail: "
                    + a_oAlexaData.sEmail + "\r\nPhone: " + a_oAlexaData.sPhone + "\r\n";

                // The creation date line is added only when a year was returned. Month and day
                // must then form a valid date, or the DateTime constructor throws into the catch
                // below.
                if (a_oAlexaData.iCreateYear > 0)
                    tsSplitButtonAlexa.ToolTipText = tsSplitButtonAlexa.ToolTipText + "Created: " + new DateTime(a_oAlexaData.iCreateYear, a_oAlexaData.iCreateMonth,
                        a_oAlexaData.iCreateDay).ToShortDateString() + "\r\n";

                tsSplitButtonAlexa.ToolTipText = tsSplitButtonAlexa.ToolTipText +
                "Owner: " + a_oAlexaData.sOwnerName + "\r\n" +
                "Street: " + a_oAlexaData.sAddressStreet + "\r\n" +
                "City: " + a_oAlexaData.sAddressCity + "\r\n" +
                "State: " + a_oAlexaData.sAddressState + "\r\n" +
                "ZIP: " + a_oAlexaData.sAddressZip + "\r\n" +
                "Country: " + a_oAlexaData.sAddressCountry + "\r\n";

            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        /// <summary>
        /// Displays today's raw clicks, unique clicks and conversions together with
        /// the increase since the previous update.
        /// </summary>
        /// <param name="a_oWebStats"></param>
        private void Toolbar_UpdateWebStats_Complete(CWebStatsPlugin a_oWebStats)
        {
            if (bInvokeOnToolbarThread(new callbackWebStats(Toolbar_UpdateWebStats_Complete), a_oWebStats))
                return;

            try
            {
                // Checked again here because the setting may have been turned off while the query
                // ran.
                if (CWebStatsSettings.bDisplayOnToolbar == false) return;

                // Any non-empty error text replaces the numbers and leaves the stored baselines
                // untouched.
                if (a_oWebStats.sErrorMessage != "")
                {
                    tsSplitButtonWebStats.Text = a_oWebStats.sErrorMessage;
                    return;
                }

                string l_sRawIncrease = string.Empty;
                // An increase is shown only when the count rose and a nonzero baseline exists.
                // With 40 raw before and 52 now, the text gets 52 (+12). The baseline is then
                // updated whether or not the count rose.
                if (a_oWebStats.oTotals.oToday.iRaw > m_iWebStatsPrevRaw && m_iWebStatsPrevRaw > 0)
                    l_sRawIncrease = "(+" + (a_oWebStats.oTotals.oToday.iRaw - m_iWebStatsPrevRaw).ToString() + ")";
                m_iWebStatsPrevRaw = a_oWebStats.oTotals.oToday.iRaw;

                string l_sUniqueIncrease = string.Empty;
                if (a_oWebStats.oTotals.oToday.iUnique > m_iWebStatsPrevUnique && m_iWebStatsPrevUnique > 0)
                    l_sUniqueIncrease = "(+" + (a_oWebStats.oTotals.oToday.iUnique - m_iWebStatsPrevUnique).ToString() + ")";
                m_iWebStatsPrevUnique = a_oWebStats.oTotals.oToday.iUnique;

                string l_sConversionIncrease = string.Empty;
                if (a_oWebStats.oTotals.oToday.iConversion > m_iWebStatsPrevConversion && m_iWebStatsPrevConversion > 0)
                    l_sConversionIncrease = "(+" + (a_oWebStats.oTotals.oToday.iConversion - m_iWebStatsPrevConversion).ToString() + ")";
                m_iWebStatsPrevConversion = a_oWebStats.oTotals.oToday.iConversion;

                // Result reads raw / unique / conversion, each count followed by its increase. For
                // example, 52 (+12) / 30 (+4) / 2 when conversions did not change.
                tsSplitButtonWebStats.Text =
                    a_oWebStats.oTotals.oToday.iRaw.ToString() + " " + l_sRawIncrease + " / " +
                    a_oWebStats.oTotals.oToday.iUnique.ToString() + " " + l_sUniqueIncrease + " / " +
                    a_oWebStats.oTotals.oToday.iConversion.ToString() + " " + l_sConversionIncrease;
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        /// <summary>
        /// Callback from CYahooInlinksPlugin. It displays the number of inlinks pointing
        /// at given URL and Domain, i.e. www.domain.tld. If both match, displays a single value.
        /// </summary>
        /// <param name="a_oYahooInlinks"></param>
        private void Toolbar_UpdateYahooInlinks_Complete(CYahooInlinksPlugin a_oYahooInlinks)
        {
            if (bInvokeOnToolbarThread(new callbackYahooInlinks(Toolbar_UpdateYahooInlinks_Complete), a_oYahooInlinks))
                return;

            try
            {
                string l_sUrlInlinks = "NA";
                string l_sDomainInlinks = "NA";

                // Negative counts mean no data and show as NA. Others are shortened by
                // sNumberFormat with the SHORT style.
                if (a_oYahooInlinks.iUrlInlinks >= 0)
                    l_sUrlInlinks = csText.sNumberFormat(a_oYahooInlinks.iUrlInlinks, "SHORT");

                if (a_oYahooInlinks.iDomainInlinks >= 0)
                    l_sDomainInlinks = csText.sNumberFormat(a_oYahooInlinks.iDomainInlinks, "SHORT");

                // The formatted strings, not the raw numbers, are compared, so two counts that
                // shorten to the same text show once. Both counts at -1 give Inlinks: NA.
                if ((a_oYahooInlinks.iUrlInlinks + a_oYahooInlinks.iDomainInlinks) < 0)
                    tsSplitButtonInlinks.Text = "Inlinks: NA";
                else if (l_sUrlInlinks == l_sDomainInlinks)
                    tsSplitButtonInlinks.Text = "Inlinks: " + l_sUrlInlinks;
                else
                    tsSplitButtonInlinks.Text = "Inlinks: " + l_sUrlInlinks + " (" + l_sDomainInlinks + ")";
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        /// <summary>
        /// Displays the number of news alerts retrieved.
        /// </summary>
        /// <param name="a_oNews"></param>
        private void Toolbar_UpdateNews_Complete(CNewsPlugin a_oNews)
        {
            // Marshal the call onto the UI thread
            if (this.InvokeRequired == true)
            {
                // Same marshalling as bInvokeOnToolbarThread, written out here.
                callbackNewsData l_call = new callbackNewsData(Toolbar_UpdateNews_Complete);
                this.Invoke(l_call, new object[] { a_oNews });
                return;
            }

            try
            {
                // Stamps the time the news display was refreshed. Toolbar_UpdateNews_Begin uses it
                // to judge whether the cache is fresh, and puts the old value back when it only
                // redisplayed.
                CNewsSettings.dtLastUpdate = DateTime.Now;

                // Items from the last 24 hours are the headline number, and items new since the
                // user last looked are appended. Counts of 12 and 3 give News: 12 (+3); with no
                // new items the label is only News: 12.
                int l_iTotalNews = a_oNews.iGetItemsLately(new TimeSpan(24, 0, 0));
                int l_iNewItems = a_oNews.iNewItemsSinceLastWatch;

                string l_sDisplay = "News: " + l_iTotalNews.ToString();

                if (l_iNewItems > 0)
                    l_sDisplay += " (+" + l_iNewItems.ToString() + ")";

                tsSplitButtonNews.Text = l_sDisplay;
                tsSplitButtonNews.ToolTipText = l_iTotalNews.ToString() + " news alerts in the past 24 hours";

            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }
        #endregion // Complete Callbacks

        #region Toolbar Button Events

        private void tsSplitButtonSearch_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Engine names must match the strings set by the engine menu items; any other
                // value does nothing.
                switch (CSearchSettings.sCurrentSearchEngine)
                {
                    case  "Google":
                        SearchUsingGoogle();
                        break;
                    case "Yahoo":
                        SearchUsingYahoo();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception eX)
            {
                libSystem.CExceptionsDrain.OnException(eX);
            }
        }

        private void SearchUsingGoogle()
        {
            // Stops the current load, then navigates the same window to the results page. The box
            // text is URL-encoded, so red shoes is sent as red+shoes.
            IEApp.Stop();

            OpenDefaultWebBrowser("http://www.google.com/search?hl=en&q=" + HttpUtility.UrlEncode(tsTextSearch.Text), false);
        }

        private void SearchUsingYahoo()
        {
            // Same steps as the Google search, with the text passed as Yahoo's p parameter.
            IEApp.Stop();

            OpenDefaultWebBrowser("http://search.yahoo.com/search?fr=yfp-t-501&toggle=1&cop=mss&ei=UTF-8&p=" + HttpUtility.UrlEncode(tsTextSearch.Text), false);
        }

        private void tsmi_MainSettings_Click(object sender, EventArgs e)
        {
            formSettings l_fSettings = new formSettings();
            // The settings dialog receives a reference back to this toolbar.
            l_fSettings.oToolbar = this;
            l_fSettings.ShowDialog();
        }

        /// <summary>
        /// Shows the main drop down menu.
        /// </summary> 
        private void tsSplitButtonCalvoLio_ButtonClick(object sender, EventArgs e)
        {
            tsSplitButtonCalvoLio.ShowDropDown();
        }

        private void Toolbar_UpdateAdWordsBid_Begin()
        {
            // The label shows the pending keyword until the callback replaces it with bid figures.
            tsSplitButtonKeywords.Text = "Query AdWords for '" + tsTextSearch.Text + "'...";
            if (m_oAdWordsBids != null) m_oAdWordsBids.Abort();

            // The keyword comes from the search box, which NavigateComplete2 fills from Google and
            // Yahoo result URLs before calling this method.
            m_oAdWordsBids = new CAdWordsBidsPlugin(tsTextSearch.Text,
                new callbackAdWordsBidsPlugin(Toolbar_UpdateAdWordsBids_Complete));
            m_oAdWordsBids.RunAsync();
        }

        private void tsmi_YahooInlinksSettings_Click(object sender, EventArgs e)
        {
            YahooInlinksSettingsForm();
        }

        #endregion //Toolbar Button Events

        #region Toolbar Keywords

        private void ToolbarUI_UpdateComponents()
        {
            tsLabelDebug.Text = System.Diagnostics.Process.GetCurrentProcess().Threads.Count.ToString();
            // Each helper below checks the master switch first. When it is off, the helper
            // disables its own item and returns, leaving visibility as it was. The master switch
            // icon is set last.
            ToolbarUI_UpdateKeywordSearchComponents();
            ToolbarUI_UpdateContentComponents();
            ToolbarUI_UpdateYahooInlinksComponents();
            ToolbarUI_UpdateGooglePagerankComponents();
            ToolbarUI_UpdateAlexaComponents();
            ToolbarUI_UpdateSearchComponents();
            ToolbarUI_UpdateKeywordsComponents();
            ToolbarUI_UpdateWebStatsComponents();
            ToolbarUI_UpdateAccountStatusComponents();
            ToolbarUI_UpdateNewsComponents();
            ToolbarUI_UpdateEditorsPicks();
            ToolbarUI_UpdateToolbarMasterSwitchComponents();
        }

        private void ToolbarUI_UpdateAccountStatusComponents()
        {
            // While the switch is off, only the main button text is reset; the account button and
            // the DOM menu item keep their state.
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonCalvoLio.Text = "CalvoLio.com";
                return;
            }

            // The account button shows only while nobody is signed in.
            if (m_iUserId == 0)
                tsButtonAccountStatus.Visible = true;
            else
                tsButtonAccountStatus.Visible = false;

            if (CAccountSettings.bDisplayOnToolbar == false)
                this.tsSplitButtonCalvoLio.Text = "CalvoLio.com";

            // Menu text and icon follow the static flag, which the menu item itself toggles.
            if (m_bToolbarDisplayOnDom == true)
            {
                tsmi_Settings_ToolbarDisplayOnDOM.Text = "Display Data on Search Results (ON)";
                tsmi_Settings_ToolbarDisplayOnDOM.Image = Icons.On;
            }
            else
            {
                tsmi_Settings_ToolbarDisplayOnDOM.Text = "Display Data on Search Results (OFF)";
                tsmi_Settings_ToolbarDisplayOnDOM.Image = Icons.Off;
            }
        }

        private void ToolbarUI_UpdateSearchComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonSearch.Enabled = false;
                return;
            }

            tsSplitButtonSearch.Enabled = true;

            // The icon follows the chosen engine; unknown names keep the previous icon.
            switch (CSearchSettings.sCurrentSearchEngine)
            {
                case "Google":
                    tsSplitButtonSearch.Image = Icons.Google;
                    break;
                case "Yahoo":
                    tsSplitButtonSearch.Image = Icons.Yahoo;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Update the UI based on the settings...
        /// </summary>
        private void ToolbarUI_UpdateKeywordsComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonKeywords.Enabled = false;
                return;
            }
            tsSplitButtonKeywords.Enabled = true;

            // Only the button follows the setting; the separator stays hidden either way.
            if (CKeywordSettings.bDisplayOnToolbar == false)
            {
                tsSplitButtonKeywords.Visible = false;
                tsSepKeywords.Visible = false;
            }
            else
            {
                tsSplitButtonKeywords.Visible = true;
                tsSepKeywords.Visible = false;
            }
            
            // Both items are cleared first so exactly one ends up checked: the full item for its
            // own engine string, and the free item for any other value, including empty.
            tsmi_Keywords_UseWordtrackerFree.Checked = false;
            tsmi_Keywords_UseWordtrackerFull.Checked = false;

            switch (CKeywordSettings.sCurrentKeywordEngine)
            {
                case "WordTracker Full":
                    tsmi_Keywords_UseWordtrackerFull.Checked = true;
                    break;
                default:
                    tsmi_Keywords_UseWordtrackerFree.Checked = true;
                    break;
            }
        }

        private void ToolbarUI_UpdateYahooInlinksComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonInlinks.Enabled = false;
                return;
            }

            tsSplitButtonInlinks.Enabled = true;

            if (CYahooInlinksSettings.bDisplayOnToolbar == false)
            {
                tsSplitButtonInlinks.Visible = false;
                tsSepInlinks.Visible = false;
            }
            else
            {
                tsSplitButtonInlinks.Visible = true;
                tsSepInlinks.Visible = false;
            }
        }

        private void ToolbarUI_UpdateContentComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonContent.Enabled = false;
                return;
            }

            tsSplitButtonContent.Enabled = true;

            if (CContentSettings.bDisplayOnToolbar == false)
                tsSplitButtonContent.Visible = false;
            else
                tsSplitButtonContent.Visible = true;
        }

        private void ToolbarUI_UpdateGooglePagerankComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonPageRank.Enabled = false;
                return;
            }

            tsSplitButtonPageRank.Enabled = true;

            if (CGooglePagerankSettings.bDisplayOnToolbar == false)
            {
                tsSplitButtonPageRank.Visible = false;
                tsSepPagerank.Visible = false;
            }
            else
            {
                tsSplitButtonPageRank.Visible = true;
                tsSepPagerank.Visible = false;
            }
        }

        private void ToolbarUI_UpdateWebStatsComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonWebStats.Enabled = false;
                return;
            }

            tsSplitButtonWebStats.Enabled = true;

            if (CWebStatsSettings.bDisplayOnToolbar == false)
            {
                tsSplitButtonWebStats.Visible = false;
                tsSepWebStats.Visible = false;
            }
            else
            {
                tsSplitButtonWebStats.Visible = true;
                tsSepWebStats.Visible = false;
            }
        }

        private void ToolbarUI_UpdateKeywordSearchComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsTextSearch.Enabled = false;
                return;
            }

            tsTextSearch.Enabled = true;

            if (CKeywordSettings.bDisplayOnToolbar == false)
                tsSplitButtonContent.Visible = false;
            else
                tsSplitButtonContent.Visible = true;
        }

        private void ToolbarUI_UpdateAlexaComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonAlexa.Enabled = false;
                return;
            }

            tsSplitButtonAlexa.Enabled = true;

            if (CAlexaSettings.bDisplayOnToolbar == false)
            {
                tsSplitButtonAlexa.Visible = false;
                tsSepAlexa.Visible = false;
            }
            else
            {
                tsSplitButtonAlexa.Visible = true;
                tsSepAlexa.Visible = false;
            }
        }

        private void ToolbarUI_UpdateToolbarMasterSwitchComponents()
        {
            // Only the icon changes here; enabling the other items is left to their own helpers.
            if (m_bMasterSwitch == true)
                tsButtonMasterSwitch.Image = Icons.On;
            else
                tsButtonMasterSwitch.Image = Icons.Off;
        }

        /// <summary>
        /// News bar setting display...
        /// </summary>
        private void ToolbarUI_UpdateNewsComponents()
        {
            if (m_bMasterSwitch == false)
            {
                tsSplitButtonNews.Enabled = false;
                return;
            }

            tsSplitButtonNews.Enabled = true;

            if (CNewsSettings.bDisplayOnToolbar == false)
            {
                tsSplitButtonNews.Visible = false;
                tsSepNews.Visible = false;
            }
            else
            {
                tsSplitButtonNews.Visible = true;
                tsSepNews.Visible = false;
            }
        }

        /// <summary>
        /// Editor's picks setting...
        /// </summary>
        private void ToolbarUI_UpdateEditorsPicks()
        {
            if (m_bMasterSwitch == false)
            {
                tsDDButton_EditorsPicks.Enabled = false;
                return;
            }

            tsDDButton_EditorsPicks.Enabled = true;
        }

        #endregion // Toolbar AdWords

        #region Public Methods & Handlers

        public void YahooInlinksSettingsForm()
        {
            // Settings dialogs are modal. The toolbar is refreshed after they close because they
            // may change display settings.
            formYahooInlinksSettings l_formSettings = new formYahooInlinksSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
        }

        public void GooglePagerankSettingsForm()
        {
            formGooglePagerankSettings l_formSettings = new formGooglePagerankSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
        }

        public void ContentWizardSettingsForm()
        {
            formContentSettings l_formSettings = new formContentSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
        }

        private void tsSplitButtonAlexa_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                CAlexaForm l_formAlexa = new CAlexaForm();
                // When CUriFactory returns null for the stored location, no form is shown.
                CUri l_oUri = CUriFactory.Create(m_sHtmlLocationUrl);

                if (l_oUri == null)
                    return;

                l_formAlexa.Show(l_oUri.Host, m_oAds);
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void tsmi_AlexaGoToAlexa_Click(object sender, EventArgs e)
        {
            // Uses m_oCurrentUri, not m_sHtmlLocationUrl; nothing opens before the first
            // navigation has set it. The page opens in a new window.
            if (m_oCurrentUri == null)
                return;
            OpenDefaultWebBrowser("http://alexa.com/data/details/traffic_details/" + m_oCurrentUri.Host);
        }

        private void tsmi_AlexaSettings_Click(object sender, EventArgs e)
        {
            AlexaSettingsForm();
        }

        public void AlexaSettingsForm()
        {
            formAlexaSettings l_formSettings = new formAlexaSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
        }

        public void AdWordsSettingsForm()
        {
            formKeywordSettings l_formSettings = new formKeywordSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
        }

        public void WebStatsSettingsForm()
        {
            formWebStatsSettings l_formSettings = new formWebStatsSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
            // Web stats also restart their query so new credentials take effect at once.
            Toolbar_UpdateWebStats_Begin();
        }

        public void NewsSettingsForm()
        {
            formNewsSettings l_formSettings = new formNewsSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
            // The cache check in Toolbar_UpdateNews_Begin still applies, so a recent result may be
            // redisplayed rather than fetched.
            Toolbar_UpdateNews_Begin();
        }

        public bool AccountSettingsForm()
        {
            formAccountSettings l_formSettings = new formAccountSettings();
            // The dialog receives the current user id. A true result starts a fresh toolbar query,
            // whose callback sets m_iUserId.
            bool l_bResult = l_formSettings.ShowDialog(m_iUserId);
            l_formSettings.Close();

            if (l_bResult)
                ToolbarQuery();

            return l_bResult;
        }

        public void KeywordsSettingsForm()
        {
            formKeywordSettings l_formSettings = new formKeywordSettings();
            l_formSettings.ShowDialog();
            ToolbarUI_UpdateComponents();
        }

        public void formAdWordsBidsPlugin__Launch(string a_sKeyword)
        {
            formKeywordResearch l_formKeywords = new formKeywordResearch();
            l_formKeywords.Show(a_sKeyword);
        }

        public void formArticles__Launch(string a_sKeyword)
        {
            formArticles l_formArticles = new formArticles();
            l_formArticles.Show(a_sKeyword);
        }

        private void tsmi_SearchGoogle_Click(object sender, EventArgs e)
        {
            // Choosing an engine also runs the search: the setting changes, the icon refreshes,
            // then the split button's click handler searches with it.
            CSearchSettings.sCurrentSearchEngine = "Google";
            ToolbarUI_UpdateComponents();
            tsSplitButtonSearch.PerformButtonClick();
        }

        private void tsmi_SearchYahoo_Click(object sender, EventArgs e)
        {
            CSearchSettings.sCurrentSearchEngine = "Yahoo";
            ToolbarUI_UpdateComponents();
            tsSplitButtonSearch.PerformButtonClick();
        }

        private void tsmi_Keywords_Settings_Click(object sender, EventArgs e)
        {
            KeywordsSettingsForm();
        }

        private void tsButtonDebug_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A "kw:" or "keyword:" prefix launches the content wizard, anything else is searched.
        /// </summary>
        private void textTextSearch__Parse()
        {
            // Splits at the first colon only, so kw:cheap flights gives kw and cheap flights.
            // KEYWORD:x also matches because the command is lower-cased. Text without a colon, or
            // with any other prefix such as http, goes to the search engine.
            string[] l_asParts = tsTextSearch.Text.Split(new char[] { ':' }, 2);

            if (l_asParts.Length > 1)
            {
                string l_sCommand = l_asParts[0].ToLower();

                if (l_sCommand == "kw" || l_sCommand == "keyword")
                {
                    // The prefix is dropped from the box because the content button reads the box
                    // text.
                    tsTextSearch.Text = l_asParts[1];
                    tsSplitButtonContent.PerformButtonClick();
                    return;
                }
            }

            tsSplitButtonSearch.PerformButtonClick();
        }

        private void tsTextSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives here as a carriage return.
            if (e.KeyChar == '\r')
                textTextSearch__Parse();
        }

        private void tsmi_Keywords_UseWordtrackerFree_Click(object sender, EventArgs e)
        {
            CKeywordSettings.sCurrentKeywordEngine = "WordTracker Free";
            ToolbarUI_UpdateKeywordsComponents();
        }

        private void tsmi_Keywords_UseWordtrackerFull_Click(object sender, EventArgs e)
        {
            CKeywordSettings.sCurrentKeywordEngine = "WordTracker Full";
            ToolbarUI_UpdateKeywordsComponents();
        }

        private void OpenDefaultWebBrowser(string a_sUrl, bool new_window)
        {
            // Navigate2 takes its arguments as ref objects. The empty string is passed as both
            // target frame and headers, and 0 as post data.
            object l_sUrl = a_sUrl;
            object l_sTargetFrame = "";
            object l_vPostData = 0;
            // Flag 1 asks for a new window; 0 navigates the current one.
            object l_iForceNewWindow = new_window ? 1 : 0;

            IEApp.Navigate2(ref l_sUrl, ref l_iForceNewWindow, ref l_sTargetFrame, ref l_vPostData, ref l_sTargetFrame);
        }

        private void OpenDefaultWebBrowser(string a_sUrl)
        {
            // The single-argument form opens a new window. Searches and the upsell pass false to
            // reuse the current one.
            OpenDefaultWebBrowser(a_sUrl, true);
        }

        private void tsmi_WebStats_goToHopURL_Click(object sender, EventArgs e)
        {
            OpenDefaultWebBrowser("http://hopurl.com");
        }

        private void tsmi_WebStats_Settings_Click(object sender, EventArgs e)
        {
            WebStatsSettingsForm();
        }

        private void tsSplitButtonWebStats_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Shown modeless, so the toolbar stays usable while it is open.
                CWebStatsForm l_formWebStats = new CWebStatsForm();
                l_formWebStats.Show();
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void tsmi_YahooInlinks_Display_Click(object sender, EventArgs e)
        {
            tsSplitButtonInlinks.PerformButtonClick();
        }

        private void tsSplitButtonInlinks_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Uses the host of m_oCurrentUri, which BeforeNavigate2 and DocumentComplete set.
                DisplayYahooInlinks(m_oCurrentUri.Host);
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void DisplayYahooInlinks(string a_sDomainTld)
        {
            CYahooInlinksForm l_formInlinks = new CYahooInlinksForm();
            l_formInlinks.Show(a_sDomainTld, m_oAds);
        }

        private void tsTextSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl combinations are handled. K opens keyword research, W opens the content
            // wizard, and A, C, V and X are performed on the text box directly.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.K:
                        tsSplitButtonKeywords.PerformButtonClick();
                        break;
                    case Keys.W:
                        tsSplitButtonContent.PerformButtonClick();
                        break;
                    case Keys.A:
                        tsTextSearch.SelectAll();
                        break;
                    case Keys.C:
                        tsTextSearch.Copy();
                        break;
                    case Keys.V:
                        tsTextSearch.Paste();
                        break;
                    case Keys.X:
                        tsTextSearch.Cut();
                        break;
                }
            }
        }

        #endregion //Public Methods & Handlers



        #region Navigate Events

        private void IEToolbar_BeforeNavigate2(ObroVik.IE.ADXIEBeforeNavigate2EventArgs e)
        {
            // Logged before any check, so every navigation leaves a trace.
            CExceptionsDrain.NonExceptionLog("IEToolbar_BeforeNavigate2(" + e.Url.ToString() + ")");

            try
            {
                // Re-reads the stored switch each time and refreshes the UI before deciding
                // whether to go on.
                m_bMasterSwitch = CToolbarSettings.bToolbarMasterSwitch;
                ToolbarUI_UpdateComponents();

                if (m_bMasterSwitch == false)
                    return;

                CUri l_oUri = CUriFactory.Create(e.Url.ToString());

                // Addresses whose host type is unknown end processing here.
                if (l_oUri.HostNameType == UriHostNameType.Unknown)
                    return;

                // A link with EPT_COMMAND set to alexa_data or inlinks is cancelled and opens the
                // matching form for its host instead. Other values navigate normally.
                switch (l_oUri.QueryString["EPT_COMMAND"])
                {
                    case "alexa_data":
                        e.Cancel = true;
                        CAlexaForm l_formAlexa = new CAlexaForm();
                        l_formAlexa.Show(l_oUri.Host, m_oAds);
                        break;
                    case "inlinks":
                        e.Cancel = true;
                        DisplayYahooInlinks(l_oUri.Host);
                        break;
                    default:
                        break;
                }

                // A cancelled navigation keeps the current page, so its DOM work is not aborted.
                if (e.Cancel)
                    return;

                // Compares against the location being left, not e.Url, so repeated events from one
                // page abort DOM work only once.
                if (m_sBeforeNavigate_PrevLocationUrl == IEApp.LocationURL)
                    return;

                m_sBeforeNavigate_PrevLocationUrl = IEApp.LocationURL;

                AbortPreviousNavigate();

                // Becomes the target for the inlinks button and the Go to Alexa item until
                // DocumentComplete sets it again.
                m_oCurrentUri = CUriFactory.Create(e.Url.ToString());
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
            finally
            {
                // Resets the keywords label on every path, including early returns and exceptions.
                tsSplitButtonKeywords.Text = "Keywords && Bids";
            }
        }

        /// <summary>
        /// Runs the document complete tasks for the loaded page.
        /// </summary>
        /// <param name="pDisp">A WebBrowser object.</param>
        /// <param name="url">The URL of the HTML page.</param>
        private void IEToolbar_DocumentComplete(object pDisp, string url)
        {
            CExceptionsDrain.NonExceptionLog("IEToolbar_DocumentComplete(" + url + ")");
            Toolbar_DocumentComplete_Tasks(url);
        }

        private void Toolbar_DocumentComplete_Tasks(string url)
        {
            try
            {
                // This return leaves the whole method, so neither block runs while the switch is
                // off; the same holds for the unknown-host return below.
                if (m_bMasterSwitch == false)
                    return;

                m_oCurrentUri = CUriFactory.Create(url);

                if (m_oCurrentUri.HostNameType == UriHostNameType.Unknown)
                    return;

                if (m_iUserId != 0 && m_bToolbarDisplayOnDom == true)
                {
                    // Acts only when the completed URL equals the loaded document's location and
                    // the search box holds text. Google and Yahoo result pages are recognised by
                    // their host.
                    if (m_oCurrentUri.AbsoluteUri == HTMLDocument.location.href)
                    {
                        if (m_oCurrentUri.Host.IndexOf("www.google.") >= 0 && tsTextSearch.Text != string.Empty)
                        {
                            m_oDomManager = new CDomManager(new CGoogleSearchResults(HTMLDocument));
                            m_oDomManager.Dom_Update_Begin();
                        }
                        else if (m_oCurrentUri.Host.IndexOf("search.yahoo.") >= 0 && tsTextSearch.Text != string.Empty)
                        {
                            m_oDomManager = new CDomManager(new CYahooSearchResults(HTMLDocument));
                            m_oDomManager.Dom_Update_Begin();
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }

            // A separate try, so a failure in the DOM part still lets the queries below start.
            try
            {
                // The account, version and ads query runs for signed-out users and whenever
                // account data is displayed. A signed-in user with the account display off skips
                // it.
                if (m_iUserId == 0 || CAccountSettings.bDisplayOnToolbar == true)
                    ToolbarQuery();

                Toolbar_UpdateWebStats_Begin();
                Toolbar_UpdateNews_Begin();
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void IEToolbar_NavigateComplete2(ObroVik.IE.ADXIENavigateComplete2EventArgs e)
        {
            CExceptionsDrain.NonExceptionLog("IEToolbar_NavigateComplete2(" + e.Url.ToString() + ")");
            Toolbar_NavigateComplete2_Tasks();
        }

        private void Toolbar_NavigateComplete2_Tasks()
        {
            try
            {
                if (m_bMasterSwitch == false)
                    return;

                // Stops here when this location was already handled, so the stats queries run once
                // per page.
                if (m_sNavigateComplete_PrevLocationUrl == IEApp.LocationURL)
                    return;

                m_sNavigateComplete_PrevLocationUrl = IEApp.LocationURL;

                libSystem.CUri l_uri = libSystem.CUriFactory.Create(IEApp.LocationURL);

                if (l_uri.HostNameType == UriHostNameType.Unknown)
                    return;

                // Only a location different from the one last queried restarts the stats.
                // m_sHtmlLocationUrl is set first because the three starters read it.
                if (IEApp.LocationURL != m_sHtmlLocationUrl)
                {
                    m_sHtmlLocationUrl = IEApp.LocationURL;

                    Toolbar_UpdateGooglePagerank_Begin();
                    Toolbar_UpdateAlexaData_Begin();
                    Toolbar_UpdateYahooInlinks_Begin();

                    // Google results are recognised by host, a non-empty q and a path containing
                    // search; the decoded query fills the search box and starts a bids query.
                    // Yahoo results use the p parameter.
                    if (l_uri.Host.IndexOf("www.google.") >= 0 && l_uri.QueryString["q"].Length > 0 && l_uri.AbsolutePath.IndexOf("search") >= 0)
                    {
                        tsTextSearch.Text = HttpUtility.UrlDecode(l_uri.QueryString["q"]);
                        Toolbar_UpdateAdWordsBid_Begin();
                    }

                    if (l_uri.Host.IndexOf("search.yahoo.") >= 0 && l_uri.QueryString["p"].Length > 0)
                    {
                        tsTextSearch.Text = HttpUtility.UrlDecode(l_uri.QueryString["p"]);
                        Toolbar_UpdateAdWordsBid_Begin();
                    }
                }
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }
        #endregion 

        /// <summary>
        /// Process the account data returned from the toolbar query.
        /// </summary>
        private void ToolbarQuery_Account(CToolbarQueryPlugin a_oTQ)
        {
            // The result's user id is taken first and may be overridden below.
            m_iUserId = a_oTQ.iUserId;
         
            if (CAccountSettings.bEnableAdvancedFeatures == true)
            {
                if (m_iUserId == 0)
                {
                    // An error box appears only when a username is stored; either way, the account
                    // dialog opens.
                    if (CAccountSettings.sToolbarUsername != string.Empty)
                        MessageBox.Show("Account Settings: " + a_oTQ.sResultMessage, "TalneBex",
                            System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);

                    AccountSettingsForm();
                }
            }
            else
            {
                //Turns off advanced features actions, i.e. hides settings etc.
                m_iUserId = 0;
            }

            if (m_iUserId > 0)
            {
                // Stores the toolbar id. With the account display on, the main button shows
                // affiliate raw clicks and conversions, for example 120 / 3 in parentheses.
                CAccountSettings.sToolbarId = a_oTQ.sToolbarId;

                if (CAccountSettings.bDisplayOnToolbar == true)
                {
                    this.tsSplitButtonCalvoLio.Text = 
                        "EP.com (" +
                        a_oTQ.iAffiliateRawClicks + " / " +
                        a_oTQ.iAffiliateConversion + ")";
                }
            }
 
            // Refreshes the UI because the account button and several items depend on the new user
            // id.
            ToolbarUI_UpdateComponents();
        }

        private void ToolbarQuery_Version(CToolbarQueryPlugin a_oTQ, CToolbarVersion.TYPE a_eVersionType)
        {
            // A published version newer than this build changes the update menu item text,
            // whichever version type was asked for.
            if(a_oTQ.oPublishedVersion.iId > m_oToolbarVersion.iId)
                this.tsmi_Settings_CheckForUpdates.Text = "New Version Available - Click to Update";   

            CToolbarVersion l_oNewerVersion = null;

            // The automatic check after a toolbar query compares against the auto-update version;
            // the manual check compares against the published one.
            switch (a_eVersionType)
            {
                case CToolbarVersion.TYPE.AUTO_UDPATE:
                    l_oNewerVersion = a_oTQ.oAutoupdateVersion;
                    break;
                default:
                    l_oNewerVersion = a_oTQ.oPublishedVersion;
                    break;
            }

            // The up-to-date message appears only for the manual check, so automatic checks stay
            // silent.
            if (l_oNewerVersion.iId <= m_oToolbarVersion.iId &&
                a_eVersionType == CToolbarVersion.TYPE.PUBLISHED)
            {
                MessageBox.Show("You have the lastest TalneBex installed.", "TalneBex",
                            System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // For example, own id 26 and a newer id 27 show the update dialog unless remind-later
            // was chosen. The remind-later choice is kept only when the dialog returns true.
            if (!m_bNewVersionRemindLater && (l_oNewerVersion.iId > m_oToolbarVersion.iId))
            {
                //Automatically prompt to remind again later if the user so chooses...

                formToolbarUpdate l_form = new formToolbarUpdate();
                if (l_form.ShowDialog(m_oToolbarVersion, l_oNewerVersion))
                    m_bNewVersionRemindLater = l_form.bRemindLater;
                l_form.Close();
            }
        }

        private void ToolbarQuery_Ads(CToolbarQueryPlugin a_oTQ)
        {
            m_oAds = a_oTQ.oAds;

            // Compares the product id list with the one saved when the menu was last opened. A
            // change marks the button until it is opened again.
            if (CToolbarSettings.sLatestEditorsPicks != m_oAds.sProductIdsCsv())
                this.tsDDButton_EditorsPicks.Text = "* NEW Picks! *";

            tsDDButton_EditorsPicks__Populate(m_oAds);
        }

        /// <summary>
        /// Fill the editor's picks drop down with the ads.
        /// </summary>
        /// <param name="a_oAds">The ads to display.</param>
        private void tsDDButton_EditorsPicks__Populate(CAds a_oAds)
        {
            tsDDButton_EditorsPicks.DropDown.Items.Clear();

            for (int l_iItem = 0; l_iItem < a_oAds.iCount; l_iItem++)
            {
                // A separator goes between the first pick and the rest.
                if (l_iItem == 1)
                    tsDDButton_EditorsPicks.DropDown.Items.Add(new ToolStripSeparator());

                ToolStripItem l_oItem = tsDDButton_EditorsPicks.DropDown.Items.Add(a_oAds[l_iItem].sTitle);
                l_oItem.Image = Icons.Star;
                // The name ends in the item's index, and the click handler parses it back, so the
                // prefix must keep exactly two underscores before the index.
                l_oItem.Name = "tsDDButton_EditorsPicks_" + l_iItem.ToString();
            }
        }

        /// <summary>
        /// Call EPT and request all the toolbar data.
        /// </summary>
        private void ToolbarQuery()
        {
            CToolbarQueryPlugin l_oTQ = new CToolbarQueryPlugin(
                new callbackToolbarQuery(ToolbarQuery_Complete));

            // With the account shown on the toolbar, the query also asks for affiliate statistics.
            // Both forms send the credentials and the build id.
            if (CAccountSettings.bDisplayOnToolbar == true)
            {
                l_oTQ.Query(
                    CAccountSettings.sToolbarUsername,
                    CAccountSettings.sToolbarPassword,
                    new CToolbarQueryFlag(QUERY_FLAGS.AFF_STATISTICS, "1"),
                    new CToolbarQueryFlag(QUERY_FLAGS.TOOLBAR_VERSION_ID, m_oToolbarVersion.iId.ToString())
                    );
            }
            else
            {
                l_oTQ.Query(
                    CAccountSettings.sToolbarUsername,
                    CAccountSettings.sToolbarPassword,
                    new CToolbarQueryFlag(QUERY_FLAGS.TOOLBAR_VERSION_ID, m_oToolbarVersion.iId.ToString())
                    );
            }

            l_oTQ.RunAsync();
        }

        /// <summary>
        /// The toolbar data (as well as ads, version etc) have been returned.
        /// Update the appropriate data...
        /// </summary>
        /// <param name="a_oTQ">The plugin data.</param>
        private void ToolbarQuery_Complete(CToolbarQueryPlugin a_oTQ)
        {
            if (this.InvokeRequired)
            {
                callbackToolbarQuery l_callback = new callbackToolbarQuery(ToolbarQuery_Complete);
                Invoke(l_callback, new object[] { a_oTQ });
                return;
            }

            // Order matters: account processing sets m_iUserId, which the UI refresh and
            // ShowUpsell read.
            ToolbarQuery_Account(a_oTQ);
            ToolbarQuery_Version(a_oTQ, CToolbarVersion.TYPE.AUTO_UDPATE);
            ToolbarQuery_Ads(a_oTQ);
            ToolbarUI_UpdateComponents();
            ShowUpsell();
        }

        /// <summary>
        /// Opens the upsell page once for a signed in user.
        /// </summary>
        private void ShowUpsell()
        {
            // Runs once per stored flag and only for a signed-in user. The page opens in the
            // current window with the user id, and the flag is set so it is not offered again.
            if (CToolbarSettings.bUpsellWasOffered == false && m_iUserId != 0)
            {
                OpenDefaultWebBrowser("http://toolbarqueries.calvolio.com/?pg=upsell_link&uid=" + m_iUserId.ToString(), false);
                CToolbarSettings.bUpsellWasOffered = true;
            }
        }


        /// <summary>
        /// The about form (from the main menu)...
        /// </summary>
        /// <param name="sender">The object that sent the event, i.e. the button.</param>
        /// <param name="e">The event triggered.</param>
        private void tsmi_About_Click(object sender, EventArgs e)
        {
            // The about form receives the version object so it can show the build.
            formAbout l_fAbout = new formAbout(m_oToolbarVersion);
            l_fAbout.ShowDialog();
        }

        private void tsButtonAccountStatus_Click(object sender, EventArgs e)
        {
            try
            {
                AccountSettingsForm();
            }
            catch(Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }

        }

        private void tsmi_Main_Suggest_Click(object sender, EventArgs e)
        {
            // Opens the default mail handler with the version code in the subject.
            System.Diagnostics.Process.Start("mailto:toolbar@calvolio.com?subject=SUGGESTION (" + m_oToolbarVersion.sCode + ")");
        }

        private void tsmi_Main_ReportBug_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:toolbar@calvolio.com?subject=BUG (" + m_oToolbarVersion.sCode + ")");
        }

        private void tsSplitButtonNews_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                formNews l_fNews = new formNews(m_oNews, m_oAds);
                l_fNews.ShowDialog();
                ToolbarUI_UpdateComponents();
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void tsmi_News_Settings_Click(object sender, EventArgs e)
        {
            NewsSettingsForm();
        }

        private void tsSplitButtonAdWords_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Starts a bids query for the search text and also opens the research form with
                // the same keyword.
                Toolbar_UpdateAdWordsBid_Begin();
                formAdWordsBidsPlugin__Launch(tsTextSearch.Text);
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void tsmi_Keywords_GoToAdWords_Click(object sender, EventArgs e)
        {
            // Opens in a new window.
            OpenDefaultWebBrowser("http://adwords.google.com");
        }

        private void tsmi_Settings_Affiliates_Click(object sender, EventArgs e)
        {
            // Signed-out users get an error and the account dialog instead of the affiliate form.
            if (m_iUserId == 0)
            {
                MessageBox.Show("You must have a signed in CalvoLio account in order to participate in the Affiliate Program",
                    "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);

                AccountSettingsForm();
                return;
            }

            formToolbarAffiliate l_formAffiliate = new formToolbarAffiliate();
            l_formAffiliate.ShowDialog();
            ToolbarUI_UpdateComponents();
        }

        private void tsButtonMasterSwitch_Click(object sender, EventArgs e)
        {
            // Toggles the shared static and persists it. Turning the switch on replays the
            // navigation tasks for the current page.
            m_bMasterSwitch = !m_bMasterSwitch;
            CToolbarSettings.bToolbarMasterSwitch = m_bMasterSwitch;
            ToolbarUI_UpdateComponents();

            if (m_bMasterSwitch == true)
            {
                Toolbar_RedisplayData();
            }
        }

        private void Toolbar_RedisplayData()
        {
            if (m_bMasterSwitch == true)
            {
                // The NavigateComplete tasks still skip a location they already handled, while the
                // DocumentComplete tasks always run again.
                Toolbar_NavigateComplete2_Tasks();
                Toolbar_DocumentComplete_Tasks(IEApp.LocationURL);
            }
        }

        private void tsmi_PageRank_Settings_Click(object sender, EventArgs e)
        {
            GooglePagerankSettingsForm();
        }

        private void tsDDButton_EditorsPicks_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string l_sTextual = e.ClickedItem.Name;
            string[] l_parts = l_sTextual.Split('_');
            // Item names look like tsDDButton_EditorsPicks_3. Splitting on underscores gives three
            // parts, and the third, 3, indexes m_oAds.
            int l_iItemNumber = System.Convert.ToInt32(l_parts[2]);

            OpenDefaultWebBrowser(m_oAds[l_iItemNumber].sLink, false);
        }

        private void tsDDButton_EditorsPicks_Click(object sender, EventArgs e)
        {
            try
            {
                // Opening the button rebuilds the list, saves the current product ids as seen and
                // clears the NEW marker.
                tsDDButton_EditorsPicks__Populate(m_oAds);
                CToolbarSettings.sLatestEditorsPicks = m_oAds.sProductIdsCsv();
                this.tsDDButton_EditorsPicks.Text = "Editor's Picks!";
            }
            catch(Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void tsSplitButtonContent_ButtonClick(object sender, EventArgs e)
        {
            formArticles__Launch(tsTextSearch.Text);
        }

        private void tsmi_Content_Click(object sender, EventArgs e)
        {
            ContentWizardSettingsForm();
        }

        #region Context Menu Actions

        private void tsmi_Settings_ToolbarDisplayOnDOM_Click(object sender, EventArgs e)
        {
            // Ignored while the master switch is off.
            if (m_bMasterSwitch == false)
               return;

            m_bToolbarDisplayOnDom = !m_bToolbarDisplayOnDom;
            CToolbarSettings.bToolbarDisplayOnDom = m_bToolbarDisplayOnDom;
            ToolbarUI_UpdateComponents();

            Toolbar_RedisplayData();
        }

        private void tsmi_Settings_ToobarMasterSwitch_Click(object sender, EventArgs e)
        {
            this.tsButtonMasterSwitch.PerformClick();
        }

        /// <summary>
        /// Call EPT and request the toolbar version data.
        /// </summary>
        private void ToolbarQuery_CheckForUpdates()
        {
            CToolbarQueryPlugin l_oTQ = new CToolbarQueryPlugin(
                new callbackToolbarQuery(ToolbarQuery_CheckForUpdates_Complete));

            // Empty credentials and only the build id, because this query is for version data.
            l_oTQ.Query(
                "",
                "",
                new CToolbarQueryFlag(QUERY_FLAGS.TOOLBAR_VERSION_ID, m_oToolbarVersion.iId.ToString())
                );

            l_oTQ.RunAsync();
        }

        /// <summary>
        /// The toolbar data has been returned from EPT.
        /// </summary>
        /// <param name="a_oTQPlugin">The plugin data.</param>
        private void ToolbarQuery_CheckForUpdates_Complete(CToolbarQueryPlugin a_oTQPlugin)
        {
            try
            {
                // The marshalling sits inside the try, so a failing Invoke is also passed to the
                // drain.
                if (this.InvokeRequired)
                {
                    callbackToolbarQuery l_callback = new callbackToolbarQuery(ToolbarQuery_CheckForUpdates_Complete);
                    Invoke(l_callback, new object[] { a_oTQPlugin });
                    return;
                }

                // PUBLISHED is the type that allows the up-to-date message.
                ToolbarQuery_Version(a_oTQPlugin, CToolbarVersion.TYPE.PUBLISHED);
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        private void tsmi_Settings_CheckForUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared so the update dialog can appear even after an earlier remind-later.
                m_bNewVersionRemindLater = false;
                ToolbarQuery_CheckForUpdates();
            }
            catch (Exception eX)
            {
                CExceptionsDrain.OnException(eX);
            }
        }

        #endregion //Context Menu Actions

        #endregion
    }
}
