/*
 * Lets the user view and edit affiliate account data kept on a server. Each action builds a
 * CToolbarQueryPlugin with a completion callback, passes it the stored toolbar username and
 * password plus one or more query flags, and starts it with RunAsync. The reply comes back through
 * ToolbarQuery_Complete, which moves onto the UI thread, stores the plugin in m_oTQPlugin and
 * copies its fields into every control. Only the display-on-toolbar checkbox is held locally in
 * CAccountSettings: it is read on load and written back on Close or Save.
 */
using System;
using System.Windows.Forms;
using libSystem;
using System.Diagnostics;

namespace TalneBex
{
    public partial class formToolbarAffiliate : Form
    {
        /// <summary>
        /// Set only by Save. UpdateUI checks it after filling the controls, so the form closes once
        /// a server reply has been shown, not when the button is pressed.
        /// </summary>
        bool m_bClose = false;
        /// <summary>
        /// Result of the last completed query. It stays null until the first reply arrives, so the
        /// Refresh button does nothing before then.
        /// </summary>
        CToolbarQueryPlugin m_oTQPlugin = null;

        public formToolbarAffiliate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads only the local toolbar-display flag; all server-side fields are filled later by
        /// UpdateUI.
        /// </summary>
        void UpdateControlsFromSettings()
        {
            try
            {
                checkboxDiaplayOnToolbar.Checked = CAccountSettings.bDisplayOnToolbar;
            }
            catch(Exception exc)
            {
                CExceptionsDrain.OnException(exc);
            }
        }

        void UpdateSettingsFromControls()
        {
            try
            {
                CAccountSettings.bDisplayOnToolbar = checkboxDiaplayOnToolbar.Checked;
            }
            catch (Exception exc)
            {
                CExceptionsDrain.OnException(exc);
            }
        }

        /// <summary>
        /// The statistics request sent here fills the whole form when it completes, including the
        /// IDs and the sponsored ad fields, not just the counters.
        /// </summary>
        private void formToolbarAffiliate_Load(object sender, EventArgs e)
        {
            UpdateControlsFromSettings();

            UpdateAffiliateAccount(new CToolbarQueryFlag(QUERY_FLAGS.AFF_STATISTICS, "1")); 
        }

        /// <summary>
        /// Writes only the local checkbox setting; edits in the ID and ad fields are not sent to
        /// the server from here.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            UpdateSettingsFromControls();
            this.Close();
        }

        private void linkClickbank_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://affiliate.reseller.hop.clickbank.net");
        }

        /// <summary>
        /// Sends all three IDs in one request. The form then stays open until UpdateUI sees
        /// m_bClose and calls Close.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            UpdateAffiliateAccount(new CToolbarQueryFlag(QUERY_FLAGS.AFF_CLICKBANK_ID, textClickBankID.Text),
                new CToolbarQueryFlag(QUERY_FLAGS.AFF_PRODUCT_IDS, textAdsClickbankIds.Text),
                new CToolbarQueryFlag(QUERY_FLAGS.AFF_UPSELL_PRODUCT_ID, textUpsellProductId.Text));
            
            UpdateSettingsFromControls();
            m_bClose = true;
        }

        /// <summary>
        /// Fills the controls first through the shared handler, then opens the ads dialog modally
        /// with the ads list from the reply.
        /// </summary>
        void ToolbarQueryUpdateAffiliateAds_Complete(CToolbarQueryPlugin a_oTQPlugin)
        {
            ToolbarQuery_Complete(a_oTQPlugin);


            formAffiliateAds dlgAffiliateAds = new formAffiliateAds(a_oTQPlugin.oAds);
            dlgAffiliateAds.ShowDialog();
        }

        void ToolbarQueryUpdateUserSponsoredAd_Complete(CToolbarQueryPlugin a_oTQPlugin)
        {
            ToolbarQuery_Complete(a_oTQPlugin);


            MessageBox.Show("Your approval request has been accepted and will be handled shortly.",
                "TalneBex", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// When called from a worker thread, Invoke re-enters this same method on the UI thread and
        /// blocks the caller until the controls are updated. Controls may only be touched in the
        /// else branch.
        /// </summary>
        void ToolbarQuery_Complete(CToolbarQueryPlugin a_oTQPlugin)
        {
            if (this.InvokeRequired == true)
            {
                callbackToolbarQuery callBack = new callbackToolbarQuery(this.ToolbarQuery_Complete);
                this.Invoke(callBack, new object[] { a_oTQPlugin });
            }
            else
            {
                m_oTQPlugin = a_oTQPlugin;
                UpdateUI();
            }
        }

        /// <summary>
        /// Needs m_oTQPlugin and its oUserSponsoredAd to be non-null. It overwrites every editable
        /// field, so unsent edits are lost on each reply.
        /// </summary>
        void UpdateUI()
        {
            textClickBankID.Text = m_oTQPlugin.sClickbankId;
            textAdsClickbankIds.Text = m_oTQPlugin.sAffiliateProductIds;
            textUpsellProductId.Text = m_oTQPlugin.sUpseelProductId;
            textAffiliateLink.Text = "http://www.toolbar-vendor.example/toolbar/?affid=" + m_oTQPlugin.iUserId.ToString();
            labelClicks.Text = "Clicks:      " + m_oTQPlugin.iAffiliateRawClicks.ToString();
            labelReferrals.Text = "Referrals: " + m_oTQPlugin.iAffiliateConversion.ToString();
            checkUserSponsoredAdEnable.Checked = m_oTQPlugin.oUserSponsoredAd.bEnabled;
            textUserSponsoredAdText.Text = m_oTQPlugin.oUserSponsoredAd.sText;
            textUserSponsoredAdLink.Text = m_oTQPlugin.oUserSponsoredAd.sLink;
            labelUserSponsoredAdStatus.Text = m_oTQPlugin.oUserSponsoredAd.eStatus.ToString();
            labelUserSponsoredAdClicks.Text = m_oTQPlugin.oUserSponsoredAd.iClicks.ToString();
            // The total comes first, then the split, e.g. tier 1 = 3 and tier 2 = 5 give "8 (3
            // clicks from tier 1 / 5 clicks from tier 2)".
            labelUserSponsoredAdCredit.Text = (m_oTQPlugin.oUserSponsoredAd.iCreditTier1 + m_oTQPlugin.oUserSponsoredAd.iCreditTier2).ToString() + " (" +
                m_oTQPlugin.oUserSponsoredAd.iCreditTier1.ToString() + " clicks from tier 1 / " + m_oTQPlugin.oUserSponsoredAd.iCreditTier2.ToString()
                + " clicks from tier 2)";

            if (m_bClose == true)
                Close();
        }

        private void linkLabelTestAffiliateLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The text box is read-only and is filled by UpdateUI, so before the first reply it
            // holds no link.
            Process.Start(textAffiliateLink.Text);
        }

        private void buttonRefreshStatistics_Click(object sender, EventArgs e)
        {
            if (m_oTQPlugin == null)
                return;

            // A refresh goes through the shared handler, so it replaces m_oTQPlugin and rewrites
            // the text boxes too, not only the counters.
            CToolbarQueryPlugin oTQPlugin = new CToolbarQueryPlugin(ToolbarQuery_Complete);
            oTQPlugin.Query(CAccountSettings.sToolbarUsername, CAccountSettings.sToolbarPassword,
                new CToolbarQueryFlag(QUERY_FLAGS.AFF_STATISTICS, "1"));
            oTQPlugin.RunAsync();
        }

        private void buttonUpdateClickbankId_Click(object sender, EventArgs e)
        {
            UpdateAffiliateAccount(new CToolbarQueryFlag(QUERY_FLAGS.AFF_CLICKBANK_ID, textClickBankID.Text));
        }

        private void buttonUpdateAffiliateAds_Click(object sender, EventArgs e)
        {
            // Sends the edited product IDs and asks for the ads list in the same request; its own
            // callback then shows that list.
            CToolbarQueryPlugin oTQPlugin = new CToolbarQueryPlugin(ToolbarQueryUpdateAffiliateAds_Complete);
            oTQPlugin.Query(CAccountSettings.sToolbarUsername, CAccountSettings.sToolbarPassword,
                new CToolbarQueryFlag(QUERY_FLAGS.AFF_PRODUCT_IDS, textAdsClickbankIds.Text),
                new CToolbarQueryFlag(QUERY_FLAGS.AFF_ADS, "1"));
            oTQPlugin.RunAsync();
        }

        /// <summary>
        /// Accepts any number of flags and sends them together in one request; every reply goes
        /// through ToolbarQuery_Complete.
        /// </summary>
        void UpdateAffiliateAccount(params CToolbarQueryFlag[] a_oaFlags)
        {
            CToolbarQueryPlugin oTQPlugin = new CToolbarQueryPlugin(ToolbarQuery_Complete);
            oTQPlugin.Query(CAccountSettings.sToolbarUsername, CAccountSettings.sToolbarPassword, a_oaFlags);
            oTQPlugin.RunAsync();
        }

        private void linkAffiliateProgram_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://toolbar.toolbar-vendor.example/toolbar/affiliates.aspx");
        }

        private void buttonUserSponsoredAdUpdate_Click(object sender, EventArgs e)
        {
            CToolbarQueryPlugin oTQPlugin = new CToolbarQueryPlugin(ToolbarQueryUpdateUserSponsoredAd_Complete);
            // The enabled state is sent as bool.ToString(), that is "True" or "False".
            oTQPlugin.Query(CAccountSettings.sToolbarUsername, CAccountSettings.sToolbarPassword,
                new CToolbarQueryFlag(QUERY_FLAGS.USER_SPONSORED_AD_ENABLED, checkUserSponsoredAdEnable.Checked.ToString()),
                new CToolbarQueryFlag(QUERY_FLAGS.USER_SPONSORED_AD_TEXT, textUserSponsoredAdText.Text),
                new CToolbarQueryFlag(QUERY_FLAGS.USER_SPONSORED_AD_LINK, textUserSponsoredAdLink.Text));
            oTQPlugin.RunAsync();
        }

        private void buttonUpdateUpsellClickbankId_Click(object sender, EventArgs e)
        {
            UpdateAffiliateAccount(new CToolbarQueryFlag(QUERY_FLAGS.AFF_UPSELL_PRODUCT_ID, textUpsellProductId.Text));
        }
    }
}
