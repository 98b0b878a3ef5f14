/*
 * A modal account dialog where the user turns the advanced features on or off and either signs in
 * to an existing account or creates a new one. On load it copies the stored values from
 * CAccountSettings into the controls, and it writes them back on Close and before each request.
 * Sign-in and sign-up requests run asynchronously through CToolbarQueryPlugin and report back
 * through ToolbarQuery_Complete, which moves onto the UI thread and dispatches by command. After a
 * successful sign-up, two hidden browsers load a referrer page and a lead-subscription page, and
 * the lead browser's completion closes the dialog. The shared m_iUserId field (0 means no account)
 * decides whether sign-up is offered and whether closing asks for confirmation.
 */
using System;
using System.Text;
using System.Web;
using System.Windows.Forms;

using libSystem;

namespace TalneBex
{
    /// <summary>
    /// A named mutex lets only one instance show at a time. ShowDialog(int) is the entry point, and
    /// iUserId carries the account id back to the caller once the dialog closes.
    /// </summary>
    public class formAccountSettings : System.Windows.Forms.Form
    {
        #region Constructor
        public formAccountSettings()
        {
            // Creates the controls and wires their handlers, so every control field is null until
            // this runs.
            InitializeComponent();

            //-- Force the singleton instance to be created
            string sToolbarId = CAccountSettings.sToolbarId;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Starts as the value passed to ShowDialog and is replaced by a successful sign-in or
        /// sign-up; 0 means no account is known.
        /// </summary>
        public int iUserId
        {
            get { return m_iUserId; }
        }
        #endregion

        #region Interface
        /// <summary>
        /// WaitOne(0) does not wait, so if the named mutex is already held the call returns false
        /// at once and nothing is shown. Otherwise it returns true after the dialog closes,
        /// whatever the DialogResult.
        /// </summary>
        public bool ShowDialog(int a_iUserId )            
        {
            //-- Obtain a single-process lock
            if (false == m_oMutex.WaitOne(0, false))
                return false;

            try
            {
                // This has to be set before showing, because Load calls UpdateControlDisplay,
                // which disables sign-up for ids above 0, and MyHide also reads it.
                m_iUserId = a_iUserId;
                // Blocks until something sets DialogResult: sign-in success sets OK, and MyHide
                // sets Cancel.
                base.ShowDialog();         
            }
            //-- Release the lock
            finally { m_oMutex.ReleaseMutex(); }
            // Also true on Cancel, so the caller must read iUserId to learn whether an account was
            // obtained.
            return true ;
        }
        #endregion

        #region Initialization

        /// <summary>
        /// A failure is passed to CExceptionsDrain rather than thrown, so the form still loads with
        /// whatever was already copied.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            try
            {
                textSigninUsername.Text = CAccountSettings.sToolbarUsername;
                textSigninPassword.Text = CAccountSettings.sToolbarPassword;
                checkboxEnableAdvancedFeatures.Checked = CAccountSettings.bEnableAdvancedFeatures;
            }
            catch (Exception ex)
            {
                CExceptionsDrain.OnException(ex);
            }
        }
        /// <summary>
        /// Copies only the sign-in boxes and the checkbox; the sign-up boxes are never stored.
        /// </summary>
        private void UpdateSettingsFromControls()
        {
            try
            {
                CAccountSettings.sToolbarUsername = textSigninUsername.Text;
                CAccountSettings.sToolbarPassword = textSigninPassword.Text;
                CAccountSettings.bEnableAdvancedFeatures = checkboxEnableAdvancedFeatures.Checked;
            }
            catch (Exception ex)
            {
                CExceptionsDrain.OnException(ex);
            }
        }

        /// <summary>
        /// The controls are filled first so that the enabling that follows uses the stored checkbox
        /// state. Setting Checked to a new value also raises CheckedChanged, which makes the same
        /// enabling call.
        /// </summary>
        private void formAccountSettings_Load(object sender, System.EventArgs e)
        {
            UpdateControlsFromSettings();

            UpdateControlDisplay();
        }
        /// <summary>
        /// Saves first, then MyHide may keep the dialog open if the user answers No to its prompt.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            UpdateSettingsFromControls();

            MyHide();
        }
        #endregion

        #region Toolbar query callback
        /// <summary>
        /// Checks InvokeRequired because the callback can arrive off the UI thread after RunAsync.
        /// In that case it re-enters itself through Invoke with the same plugin, and on that second
        /// pass the switch runs on the UI thread. Commands other than Query and Signup are ignored.
        /// </summary>
        void ToolbarQuery_Complete(CToolbarQueryPlugin a_oTQPlugin)
        {
            if (InvokeRequired )
            {
                callbackToolbarQuery oCallback = new callbackToolbarQuery ( ToolbarQuery_Complete );
                object[] arrParameters = new object[1];
                arrParameters[0] = a_oTQPlugin ;
                this.Invoke(oCallback, arrParameters );
            }
            else
            {
                switch (a_oTQPlugin.eCommand)
                {
                    case CToolbarQueryPlugin.eCOMMAND.Query:
                        ToolbarQuery_Complete_Signin(a_oTQPlugin);
                        break;
                    case CToolbarQueryPlugin.eCOMMAND.Signup:
                        ToolbarQuery_Complete_Signup(a_oTQPlugin);
                        break;
                }
            }

        }
        #endregion
        #region Sign In
        /// <summary>
        /// Disables both groups and shows the busy state before validating, and undoes it on a
        /// validation failure. The query gets trimmed text, while the settings receive the
        /// untrimmed box contents.
        /// </summary>
        private void buttonSignin_Click(object sender, EventArgs e)
        {
            UpdateControlDisaply_Signing(false);

            string sUsername = textSigninUsername.Text.Trim();
            string sPassword = textSigninPassword.Text.Trim();

            if (false == CValidator.bIsEmail(sUsername))
            {
                MessageBox.Show("Invalid e-mail address. Please correct.", "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateControlDisaply_Signing(true);
                return;
            }

            // Saving here means the typed credentials and the checkbox persist even if the request
            // later fails.
            UpdateSettingsFromControls();

            // A new plugin is made for each click. The groups stay disabled until its callback
            // re-enables them or the dialog closes.
            CToolbarQueryPlugin toolbarQuery = new CToolbarQueryPlugin(new callbackToolbarQuery(ToolbarQuery_Complete));
            toolbarQuery.Query(sUsername, sPassword);
            toolbarQuery.RunAsync();
        }
        /// <summary>
        /// The plugin's iUserId is the success test: 0 shows the server's message and re-enables
        /// the form. Any other value stores the credentials echoed by the plugin and closes the
        /// dialog.
        /// </summary>
        void ToolbarQuery_Complete_Signin(CToolbarQueryPlugin a_oTQ)
        {
            m_iUserId = a_oTQ.iUserId ;

            if (m_iUserId == 0)
            {
                MessageBox.Show(a_oTQ.sResultMessage, "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateControlDisaply_Signing(true);
            }
            else
            {
                CAccountSettings.sToolbarUsername = a_oTQ.sUsername;
                CAccountSettings.sToolbarPassword = a_oTQ.sPassword;
                // Setting DialogResult on a modal form closes it, which returns from
                // base.ShowDialog inside ShowDialog(int).
                DialogResult = DialogResult.OK;
            }
        }
        #endregion
        #region Sign Up
        private void buttonSignup_Click(object sender, EventArgs e)
        {
            UpdateControlDisaply_Signing(false);

            // Stores the sign-in boxes and the checkbox, not the sign-up fields.
            UpdateSettingsFromControls();

            if (textSignupUsername.Text.Trim() != textSignupUsername2.Text.Trim())
            {
                MessageBox.Show("'Account Username' and 'Re-type Username' fields aren't match. Please correct.", "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateControlDisaply_Signing(true);
                return;
            }
            if (false == CValidator.bIsEmail(textSignupUsername.Text.Trim()))
            {
                MessageBox.Show("Invalid e-mail address. Please correct.", "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateControlDisaply_Signing(true);
                return;
            }
            if (textSignupPassword.Text.Trim() != textSignupPassword2.Text.Trim())
            {
                MessageBox.Show("'Account Password' and 'Re-type Password' fields aren't match. Please correct.", "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateControlDisaply_Signing(true);
                return;
            }

            string firstname = textFirstname.Text.Trim() ;
            string lastname = textLastname.Text.Trim() ;
            string username = textSignupUsername.Text.Trim();
            string password = textSignupPassword.Text.Trim();

            CToolbarQueryPlugin toolbarQuery = new CToolbarQueryPlugin(new callbackToolbarQuery(ToolbarQuery_Complete));
            // Sends the stored toolbar id, whose singleton the constructor forced into existence.
            toolbarQuery.Signup(firstname, lastname, username, password, CAccountSettings.sToolbarId );
            toolbarQuery.RunAsync();
            // The first progress step. Later steps come from the lead browser's Navigating and
            // DocumentCompleted events.
            progressSignup.PerformStep();
        }
        /// <summary>
        /// On failure every sign-up field is cleared and the form re-enabled. On success the dialog
        /// stays open with its groups disabled until the lead browser reaches the redirect host and
        /// calls MyHide.
        /// </summary>
        void ToolbarQuery_Complete_Signup(CToolbarQueryPlugin a_oTQ)
        {
            if (false == a_oTQ.bResult )
            {
                MessageBox.Show(a_oTQ.sResultMessage, "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textLastname.Text = "";
                textFirstname.Text = "";
                textSignupUsername.Text = "";
                textSignupUsername2.Text = "";
                textSignupPassword.Text = "";
                textSignupPassword2.Text = "";
                UpdateControlDisaply_Signing(true);
                return;
            }

            // Because this is now non-zero, the later MyHide closes without its confirmation
            // prompt.
            m_iUserId = a_oTQ.iUserId;
            CAccountSettings.sToolbarUsername = a_oTQ.sUsername;
            CAccountSettings.sToolbarPassword = a_oTQ.sPassword;

            string firstname = textFirstname.Text.Trim() ;
            string lastname = textLastname.Text.Trim() ;

            //-- Set the referrer cookie
            wbSetReferrer.Navigate(
                "https://toolbarqueries.calvolio.com/?pg=set_referrer" +
                "&username=" + HttpUtility.UrlEncode(a_oTQ.sUsername) +
                "&password=" + HttpUtility.UrlEncode(a_oTQ.sPassword));

            //-- Register the new user as a lead
            this.RegisterLead(firstname, lastname, a_oTQ.sUsername);
        }

        /// <summary>
        /// The names and the email are URL-encoded, while the fixed parameters and the redirect URL
        /// are appended as they are. The page's load events are handled in
        /// wbRegisterLead_DocumentCompleted.
        /// </summary>
        private void RegisterLead(string a_sFirstname, string a_sLastname, string a_sEmail)
        {
            string sUrl =
                "http://www.leads-subscription.example/?pg=leads_subscription" +
                              "&1OS_Sub_FirstName=" + HttpUtility.UrlEncode(a_sFirstname) +
                              "&1OS_Sub_LastName=" + HttpUtility.UrlEncode(a_sLastname) +
		                      "&1OS_Sub_Email=" + HttpUtility.UrlEncode(a_sEmail) +
                              "&1OS_Sub_ManagerId=10000" +
                              "&1OS_Sub_MerchantId=10072" +
                              "&1OS_Sub_AList=ept-toolbar" +
                              "&1OS_Sub_AAdTracking=ept-toolbar-exe" +
                              "&1OS_Sub_SubscriptionPoint=ept-toolbar-exe" +
                              "&1OS_Sub_Redirect=" + mc_sRegisterLeadRedirectUrl +
                              "&1OS_Sub_ForwardVars=";


            wbRegisterLead.Navigate(sUrl);
        }

        /// <summary>
        /// Besides being sent as the redirect target, only this constant's host is compared with
        /// each loaded page to detect that the lead flow has finished.
        /// </summary>
        const string mc_sRegisterLeadRedirectUrl = "http://www.calvolio.com/toolbar";
                #endregion

        #region UI event handlers
        /// <summary>
        /// Opens modally, so this dialog is blocked until the reminder form closes.
        /// </summary>
        private void linkLabelPasswordReminder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            formPasswordReminder oFormPasswordReminder = new formPasswordReminder();
            oFormPasswordReminder.ShowDialog();
        } 
        #endregion

        #region Helper methods
        /// <summary>
        /// false shows the progress bar and the wait cursor; true hides the bar and restores the
        /// default cursor. The groups are then set to the same flag.
        /// </summary>
        void UpdateControlDisaply_Signing(bool a_bEnabled)
        {
            if (true == a_bEnabled)
            {
                progressSignup.Visible = false;
                this.Cursor = Cursors.Default;
            }
            else
            {
                progressSignup.Visible = true;
                this.Cursor = Cursors.WaitCursor;
            }
            // Keeps the Close button's cursor an arrow while the rest of the form shows the wait
            // cursor.
            buttonClose.Cursor = Cursors.Arrow ;
            UpdateControlDisplay(a_bEnabled);
        }

        /// <summary>
        /// When enabled, sign-in is always available, but sign-up is only available while no
        /// account id is known; for example m_iUserId = 42 leaves sign-up disabled. When disabled,
        /// both groups are off.
        /// </summary>
        private void UpdateControlDisplay(bool a_bEnabled)
        {
            if (a_bEnabled == true)
            {
                groupSignin.Enabled = true;
                if (this.m_iUserId > 0) groupSignup.Enabled = false;
                else groupSignup.Enabled = true;
            }
            else
            {
                groupSignin.Enabled = false;
                groupSignup.Enabled = false;
            }
        }
        /// <summary>
        /// Ties the groups to the checkbox, so unchecking advanced features greys out sign-in and
        /// sign-up.
        /// </summary>
        private void UpdateControlDisplay()
        {
            UpdateControlDisplay(checkboxEnableAdvancedFeatures.Checked);
        }

        private void checkboxEnableAdvancedFeatures_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlDisplay();
        }


        #endregion

        /// <summary>
        /// Runs for each completed document, including intermediate redirect pages. Arriving at the
        /// redirect constant's host means the flow finished. A page whose address contains the
        /// checked domain and whose text contains the error phrase also ends the flow. Any other
        /// page just advances the progress bar.
        /// </summary>
        private void wbRegisterLead_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Uri oUri = new Uri(mc_sRegisterLeadRedirectUrl);
            // Compares hosts only, so any path or query on the redirect host counts as done.
            if (e.Url.Host == oUri.Host)
            {
                MyHide();
                return;
            }

            if ((e.Url.AbsoluteUri.IndexOf("aweber.com") >= 0) && (wbRegisterLead.DocumentText.IndexOf("An Error Occurred") >= 0))
            {
                //-- Aweber failed. No biggy
                MyHide();
            }
            else progressSignup.PerformStep();
        
        }

        /// <summary>
        /// Each navigation, including each redirect, advances the progress bar by one step.
        /// </summary>
        private void wbRegisterLead_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            progressSignup.PerformStep();
        }

        /// <summary>
        /// With no account and advanced features checked, closing asks for confirmation. Yes turns
        /// the features off in settings and cancels the dialog, while No leaves it open with
        /// nothing changed. In every other case the dialog closes with Cancel, even after a
        /// successful sign-up.
        /// </summary>
        private void MyHide()
        {
            if ((m_iUserId == 0) && (checkboxEnableAdvancedFeatures.Checked == true))
            {
                StringBuilder oMsg = new StringBuilder();
                oMsg.Append("Are you sure?" );
                oMsg.Append("\n\nIn order to enjoy from the advanced features you must sign-up/sign-in.");
                oMsg.Append("\nIf you tried to sign-up but failed, click 'Yes' and contact tech-support.");
                oMsg.Append("\n\nClick 'Yes' to cancel the sign-up/sign-in. This will disable the advanced features.");
                oMsg.Append("\nClick 'No' to continue the sign-up/sign-in.");
                oMsg.Append ( "\n\nYou can always enable the advanced features from the main \"Settings\" \\ \"Account Settings\" button." ) ;

                DialogResult eResult  = MessageBox.Show(oMsg.ToString(), "TalneBex", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (eResult  == DialogResult.Yes)
                {
                    // Written straight to settings, because buttonClose_Click has already stored
                    // the checked value that this overrides.
                    CAccountSettings.bEnableAdvancedFeatures = false;
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }
        #region Controls
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupSignin;
        private System.Windows.Forms.Button buttonSignin;
        private System.Windows.Forms.TextBox textSigninPassword;
        private System.Windows.Forms.TextBox textSigninUsername;
        private System.Windows.Forms.LinkLabel linkLabelPasswordReminder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupSignup;
        private System.Windows.Forms.TextBox textSignupUsername2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonSignup;
        private System.Windows.Forms.TextBox textSignupPassword;
        private System.Windows.Forms.TextBox textSignupUsername;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textSignupPassword2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelPreface;
        private System.Windows.Forms.CheckBox checkboxEnableAdvancedFeatures;
        private System.Windows.Forms.TextBox textLastname;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textFirstname;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Kept hidden and used only to load the lead-subscription page; its events drive the
        /// progress bar and the final close.
        /// </summary>
        private System.Windows.Forms.WebBrowser wbRegisterLead;
        /// <summary>
        /// Hidden until UpdateControlDisaply_Signing(false) shows it during a request.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressSignup;
        /// <summary>
        /// Kept hidden and used only to load the referrer page after sign-up; none of its events
        /// are handled.
        /// </summary>
        private System.Windows.Forms.WebBrowser wbSetReferrer;
        #endregion

        /// <summary>
        /// Shared by ShowDialog, the two completion handlers, UpdateControlDisplay and MyHide, and
        /// read by callers through iUserId.
        /// </summary>
        private int m_iUserId = 0 ;
        
        /// <summary>
        /// Used to allow only 1 instance showing.
        /// </summary>
        System.Threading.Mutex   m_oMutex = new System.Threading.Mutex ( false, "TalneBex_formAccountSettings" ) ;
        
        #region Visual Studio generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only container-registered components; base.Dispose disposes the
            // child controls through the form's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAccountSettings));
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupSignin = new System.Windows.Forms.GroupBox();
            this.buttonSignin = new System.Windows.Forms.Button();
            this.textSigninPassword = new System.Windows.Forms.TextBox();
            this.textSigninUsername = new System.Windows.Forms.TextBox();
            this.linkLabelPasswordReminder = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupSignup = new System.Windows.Forms.GroupBox();
            this.progressSignup = new System.Windows.Forms.ProgressBar();
            this.textLastname = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textFirstname = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textSignupPassword2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textSignupUsername2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonSignup = new System.Windows.Forms.Button();
            this.textSignupPassword = new System.Windows.Forms.TextBox();
            this.textSignupUsername = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelPreface = new System.Windows.Forms.Label();
            this.checkboxEnableAdvancedFeatures = new System.Windows.Forms.CheckBox();
            this.wbRegisterLead = new System.Windows.Forms.WebBrowser();
            this.wbSetReferrer = new System.Windows.Forms.WebBrowser();
            this.groupSignin.SuspendLayout();
            this.groupSignup.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(247, 469);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 12;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupSignin
            // 
            this.groupSignin.Controls.Add(this.buttonSignin);
            this.groupSignin.Controls.Add(this.textSigninPassword);
            this.groupSignin.Controls.Add(this.textSigninUsername);
            this.groupSignin.Controls.Add(this.linkLabelPasswordReminder);
            this.groupSignin.Controls.Add(this.label2);
            this.groupSignin.Controls.Add(this.label1);
            this.groupSignin.Location = new System.Drawing.Point(11, 115);
            this.groupSignin.Name = "groupSignin";
            this.groupSignin.Size = new System.Drawing.Size(310, 145);
            this.groupSignin.TabIndex = 9;
            this.groupSignin.TabStop = false;
            this.groupSignin.Text = "Sign in";
            // 
            // buttonSignin
            // 
            this.buttonSignin.Location = new System.Drawing.Point(208, 107);
            this.buttonSignin.Name = "buttonSignin";
            this.buttonSignin.Size = new System.Drawing.Size(75, 23);
            this.buttonSignin.TabIndex = 4;
            this.buttonSignin.Text = "Sign in";
            this.buttonSignin.UseVisualStyleBackColor = true;
            this.buttonSignin.Click += new System.EventHandler(this.buttonSignin_Click);
            // 
            // textSigninPassword
            // 
            this.textSigninPassword.Location = new System.Drawing.Point(108, 55);
            this.textSigninPassword.Name = "textSigninPassword";
            this.textSigninPassword.Size = new System.Drawing.Size(175, 20);
            this.textSigninPassword.TabIndex = 2;
            this.textSigninPassword.UseSystemPasswordChar = true;
            // 
            // textSigninUsername
            // 
            this.textSigninUsername.Location = new System.Drawing.Point(108, 27);
            this.textSigninUsername.Name = "textSigninUsername";
            this.textSigninUsername.Size = new System.Drawing.Size(175, 20);
            this.textSigninUsername.TabIndex = 1;
            // 
            // linkLabelPasswordReminder
            // 
            this.linkLabelPasswordReminder.AutoSize = true;
            this.linkLabelPasswordReminder.Location = new System.Drawing.Point(182, 78);
            this.linkLabelPasswordReminder.Name = "linkLabelPasswordReminder";
            this.linkLabelPasswordReminder.Size = new System.Drawing.Size(101, 13);
            this.linkLabelPasswordReminder.TabIndex = 3;
            this.linkLabelPasswordReminder.TabStop = true;
            this.linkLabelPasswordReminder.Text = "Password Reminder";
            this.linkLabelPasswordReminder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPasswordReminder_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Account Password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Account Email:";
            // 
            // groupSignup
            // 
            this.groupSignup.Controls.Add(this.progressSignup);
            this.groupSignup.Controls.Add(this.textLastname);
            this.groupSignup.Controls.Add(this.label7);
            this.groupSignup.Controls.Add(this.textFirstname);
            this.groupSignup.Controls.Add(this.label8);
            this.groupSignup.Controls.Add(this.textSignupPassword2);
            this.groupSignup.Controls.Add(this.label6);
            this.groupSignup.Controls.Add(this.textSignupUsername2);
            this.groupSignup.Controls.Add(this.label5);
            this.groupSignup.Controls.Add(this.buttonSignup);
            this.groupSignup.Controls.Add(this.textSignupPassword);
            this.groupSignup.Controls.Add(this.textSignupUsername);
            this.groupSignup.Controls.Add(this.label3);
            this.groupSignup.Controls.Add(this.label4);
            this.groupSignup.Location = new System.Drawing.Point(12, 266);
            this.groupSignup.Name = "groupSignup";
            this.groupSignup.Size = new System.Drawing.Size(310, 197);
            this.groupSignup.TabIndex = 10;
            this.groupSignup.TabStop = false;
            this.groupSignup.Text = "Sign up";
            // 
            // progressSignup
            // 
            this.progressSignup.Location = new System.Drawing.Point(5, 169);
            this.progressSignup.Name = "progressSignup";
            this.progressSignup.Size = new System.Drawing.Size(197, 14);
            this.progressSignup.TabIndex = 18;
            this.progressSignup.Visible = false;
            // 
            // textLastname
            // 
            this.textLastname.Location = new System.Drawing.Point(208, 19);
            this.textLastname.Name = "textLastname";
            this.textLastname.Size = new System.Drawing.Size(75, 20);
            this.textLastname.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(147, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Last name:";
            // 
            // textFirstname
            // 
            this.textFirstname.Location = new System.Drawing.Point(70, 19);
            this.textFirstname.Name = "textFirstname";
            this.textFirstname.Size = new System.Drawing.Size(71, 20);
            this.textFirstname.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "First name:";
            // 
            // textSignupPassword2
            // 
            this.textSignupPassword2.Location = new System.Drawing.Point(108, 138);
            this.textSignupPassword2.Name = "textSignupPassword2";
            this.textSignupPassword2.Size = new System.Drawing.Size(175, 20);
            this.textSignupPassword2.TabIndex = 10;
            this.textSignupPassword2.UseSystemPasswordChar = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 141);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Re-type Password:";
            // 
            // textSignupUsername2
            // 
            this.textSignupUsername2.Location = new System.Drawing.Point(108, 81);
            this.textSignupUsername2.Name = "textSignupUsername2";
            this.textSignupUsername2.Size = new System.Drawing.Size(175, 20);
            this.textSignupUsername2.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Re-type Email:";
            // 
            // buttonSignup
            // 
            this.buttonSignup.Location = new System.Drawing.Point(208, 164);
            this.buttonSignup.Name = "buttonSignup";
            this.buttonSignup.Size = new System.Drawing.Size(75, 23);
            this.buttonSignup.TabIndex = 11;
            this.buttonSignup.Text = "Sign up";
            this.buttonSignup.UseVisualStyleBackColor = true;
            this.buttonSignup.Click += new System.EventHandler(this.buttonSignup_Click);
            // 
            // textSignupPassword
            // 
            this.textSignupPassword.Location = new System.Drawing.Point(108, 112);
            this.textSignupPassword.Name = "textSignupPassword";
            this.textSignupPassword.Size = new System.Drawing.Size(175, 20);
            this.textSignupPassword.TabIndex = 9;
            this.textSignupPassword.UseSystemPasswordChar = true;
            // 
            // textSignupUsername
            // 
            this.textSignupUsername.Location = new System.Drawing.Point(108, 55);
            this.textSignupUsername.Name = "textSignupUsername";
            this.textSignupUsername.Size = new System.Drawing.Size(175, 20);
            this.textSignupUsername.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Account Password:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Account Email:";
            // 
            // labelPreface
            // 
            this.labelPreface.Location = new System.Drawing.Point(12, 44);
            this.labelPreface.Name = "labelPreface";
            this.labelPreface.Size = new System.Drawing.Size(309, 68);
            this.labelPreface.TabIndex = 12;
            this.labelPreface.Text = resources.GetString("labelPreface.Text");
            // 
            // checkboxEnableAdvancedFeatures
            // 
            this.checkboxEnableAdvancedFeatures.AutoSize = true;
            this.checkboxEnableAdvancedFeatures.Location = new System.Drawing.Point(15, 12);
            this.checkboxEnableAdvancedFeatures.Name = "checkboxEnableAdvancedFeatures";
            this.checkboxEnableAdvancedFeatures.Size = new System.Drawing.Size(185, 17);
            this.checkboxEnableAdvancedFeatures.TabIndex = 0;
            this.checkboxEnableAdvancedFeatures.Text = "Enable advanced tools && features";
            this.checkboxEnableAdvancedFeatures.UseVisualStyleBackColor = true;
            this.checkboxEnableAdvancedFeatures.CheckedChanged += new System.EventHandler(this.checkboxEnableAdvancedFeatures_CheckedChanged);
            // 
            // wbRegisterLead
            // 
            this.wbRegisterLead.Location = new System.Drawing.Point(234, 4);
            this.wbRegisterLead.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbRegisterLead.Name = "wbRegisterLead";
            this.wbRegisterLead.Size = new System.Drawing.Size(41, 25);
            this.wbRegisterLead.TabIndex = 20;
            this.wbRegisterLead.Visible = false;
            this.wbRegisterLead.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.wbRegisterLead_Navigating);
            this.wbRegisterLead.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbRegisterLead_DocumentCompleted);
            // 
            // wbSetReferrer
            // 
            this.wbSetReferrer.Location = new System.Drawing.Point(281, 4);
            this.wbSetReferrer.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbSetReferrer.Name = "wbSetReferrer";
            this.wbSetReferrer.Size = new System.Drawing.Size(41, 25);
            this.wbSetReferrer.TabIndex = 21;
            this.wbSetReferrer.Visible = false;
            // 
            // formAccountSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 502);
            this.Controls.Add(this.wbSetReferrer);
            this.Controls.Add(this.wbRegisterLead);
            this.Controls.Add(this.checkboxEnableAdvancedFeatures);
            this.Controls.Add(this.labelPreface);
            this.Controls.Add(this.groupSignup);
            this.Controls.Add(this.groupSignin);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formAccountSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TalneBex - Account Settings";
            this.Load += new System.EventHandler(this.formAccountSettings_Load);
            this.groupSignin.ResumeLayout(false);
            this.groupSignin.PerformLayout();
            this.groupSignup.ResumeLayout(false);
            this.groupSignup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
