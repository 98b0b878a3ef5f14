/*
 * Shows a fixed dialog listing pages that link to a domain while excluding the domain's own pages,
 * with an ads block in a side browser. ShowDialog(CYahooInlinksForm) is the entry point: it stores
 * the caller's object, builds the search URL, hides the results browser and opens modally.
 * Navigating turns links carrying an EPT_COMMAND query value into separate windows and sends
 * certain redirect links to the system's default handler. DocumentCompleted hides page chrome,
 * restyles results, shows the browser again and starts a CDomManager on the page, which FormClosed
 * aborts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using mshtml;
using libSystem;

namespace TalneBex
{
    public class formYahooInlinks : Form
    {
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelDomain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser wbInlinks;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.WebBrowser wbEditorsPicks;
        private IContainer components = null;

        private string m_sInlinksUrl = string.Empty;
        private CDomManager m_oDomManager = null;
        /// <summary>
        /// The navigation handlers read oAds from this, so it must be set before any navigation, as
        /// ShowDialog does.
        /// </summary>
        private CYahooInlinksForm m_oYahooInlinksForm = null;

        // public
        #region - Form handling procedures -
        public formYahooInlinks()
        {
            InitializeComponent();
        }
        public void ShowDialog(CYahooInlinksForm a_oYahooInlinksForm)
        {
            m_oYahooInlinksForm = a_oYahooInlinksForm;
            this.Text = m_oYahooInlinksForm.sDomainTld + " - inlinks";
            labelDomain.Text = m_oYahooInlinksForm.sDomainTld;
            // display form loading web browser
            m_sInlinksUrl = "http://search.yahoo.com/search?p=linkdomain:~~DOMAINTLD~~+-site:~~DOMAINTLD~~";
            // For sDomainTld "example.com" the query becomes
            // linkdomain:example.com+-site:example.com; the text is inserted without URL encoding.
            m_sInlinksUrl = m_sInlinksUrl.Replace("~~DOMAINTLD~~", m_oYahooInlinksForm.sDomainTld);
            // Kept hidden until DocumentCompleted has restyled the page.
            this.wbInlinks.Visible = false;
            this.wbInlinks.Navigate(m_sInlinksUrl);
            // With no oAds the side panel stays blank.
            if (m_oYahooInlinksForm.oAds != null) this.wbEditorsPicks.DocumentText = m_oYahooInlinksForm.oAds.sVerticalAdsBlock();
            ShowDialog();
        }
        #endregion
        #region - Layout and UI responses -
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region - Services to the visual controls -
        private void wbInlinks_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            CUri oUrl = CUriFactory.Create(e.Url.ToString());
            // Such URLs pass through with no interception.
            if (oUrl.HostNameType == UriHostNameType.Unknown) return;
            // A recognised command cancels the navigation and opens a new window for the link's
            // host, leaving this page in place.
            switch (oUrl.QueryString["EPT_COMMAND"])
            {
                case "alexa_data":
                    CAlexaForm aform = new CAlexaForm();
                    aform.Show(oUrl.Host, m_oYahooInlinksForm.oAds);
                    e.Cancel = true;
                    return;
                case "inlinks":
                    DisplayYahooInlinks(oUrl.Host);
                    e.Cancel = true;
                    return;
            }
            // A redirect link that wraps a search URL is opened externally with Process.Start and
            // cancelled here.
            if (oUrl.Host.StartsWith("rds.yahoo") && oUrl.AbsoluteUri.IndexOf("**http://search.yahoo.com/search") >= 0)
            {
                System.Diagnostics.Process.Start(e.Url.AbsoluteUri);
                e.Cancel = true;
                return;
            }

            // Any other navigation goes ahead but hides the browser until the new page completes.
            this.wbInlinks.Visible = false;
        }
        private void DisplayYahooInlinks(string a_sDomainTld)
        {
            CYahooInlinksForm oYahooInlinks = new CYahooInlinksForm();
            oYahooInlinks.Show(a_sDomainTld, m_oYahooInlinksForm.oAds);
        }
        private void wbInlinks_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlElementCollection oEls = wbInlinks.Document.All;
            foreach (HtmlElement oEl in oEls)
            {
                if (oEl.TagName == "DIV")
                {
                    // Zero height as well as hidden visibility, so these blocks take no space.
                    if (oEl.Id == "hd" || oEl.Id == "info" || oEl.Id == "ft") oEl.Style += "visibility:hidden;height:0px;";
                    // The cast assumes every DIV's DomElement implements HTMLDivElement.
                    HTMLDivElement oDiv = (HTMLDivElement)oEl.DomElement;
                    if (oDiv.className == "res") oEl.Style += "font-size:8pt;background-color:#eeeeee;border-width:0px;border-style:solid;border-color:black;padding:5px;width:100%;";
                }
                if (oEl.TagName == "FORM")
                {
                    if (oEl.Id == "doneform") oEl.Style += "visibility:hidden;height:0px;";
                }
            }

            wbInlinks.Visible = true;
            // Only the latest manager is kept in this field, and that one is what closing the form
            // aborts.
            m_oDomManager = new CDomManager(new CYahooSearchResults((HTMLDocument)this.wbInlinks.Document.DomDocument));
            m_oDomManager.Dom_Update_Begin();
        }
        #endregion

        #region - Services to other modules / classes / objects / variables -
        private void AbortPreviousNavigate()
        {
            // Stays null if no page has completed loading.
            if (m_oDomManager != null) m_oDomManager.AbortAll();
        }
        #endregion


        private void formYahooInlinks_FormClosed(object sender, FormClosedEventArgs e)
        {
            AbortPreviousNavigate();
        }

        #region - Dispose -
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region - Windows Form Designer generated code -
        /// <summary>
        /// Wires Click, Navigating, DocumentCompleted and FormClosed to the handlers above; the
        /// window is a fixed tool window centred on its parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelDomain = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.wbInlinks = new System.Windows.Forms.WebBrowser();
            this.panel2 = new System.Windows.Forms.Panel();
            this.wbEditorsPicks = new System.Windows.Forms.WebBrowser();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(779, 541);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelTitle.Location = new System.Drawing.Point(12, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(249, 26);
            this.labelTitle.TabIndex = 3;
            this.labelTitle.Text = "Inbound links for domain";
            // 
            // labelDomain
            // 
            this.labelDomain.AutoSize = true;
            this.labelDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelDomain.Location = new System.Drawing.Point(267, 9);
            this.labelDomain.Name = "labelDomain";
            this.labelDomain.Size = new System.Drawing.Size(104, 26);
            this.labelDomain.TabIndex = 4;
            this.labelDomain.Text = "[domain]";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.wbInlinks);
            this.panel1.Location = new System.Drawing.Point(12, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(617, 497);
            this.panel1.TabIndex = 5;
            // 
            // wbInlinks
            // 
            this.wbInlinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbInlinks.IsWebBrowserContextMenuEnabled = false;
            this.wbInlinks.Location = new System.Drawing.Point(0, 0);
            this.wbInlinks.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbInlinks.Name = "wbInlinks";
            this.wbInlinks.Size = new System.Drawing.Size(613, 493);
            this.wbInlinks.TabIndex = 3;
            this.wbInlinks.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.wbInlinks_Navigating);
            this.wbInlinks.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbInlinks_DocumentCompleted);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.wbEditorsPicks);
            this.panel2.Location = new System.Drawing.Point(635, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(219, 495);
            this.panel2.TabIndex = 6;
            // 
            // wbEditorsPicks
            // 
            this.wbEditorsPicks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbEditorsPicks.Location = new System.Drawing.Point(0, 0);
            this.wbEditorsPicks.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbEditorsPicks.Name = "wbEditorsPicks";
            this.wbEditorsPicks.Size = new System.Drawing.Size(215, 491);
            this.wbEditorsPicks.TabIndex = 0;
            // 
            // formYahooInlinks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 576);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDomain);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "formYahooInlinks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "formYahooInlinks";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formYahooInlinks_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
