/*
 * Shows Alexa traffic and site details for one domain in a modal dialog. ShowDialog takes a
 * CAlexaForm that supplies the domain and optional ads. Once the form is shown, two background
 * workers run: one downloads the graph image for the selected range, and the other runs
 * CAlexaPlugin and lists its fields. Both hand their results back to the form's thread through
 * Invoke. Picking a new range reruns only the graph worker, and the combo stays disabled until a
 * graph arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using libSystem;

namespace TalneBex
{
    /// <summary>
    /// Signatures the update methods use to pass themselves through Invoke when they are called
    /// from a worker thread.
    /// </summary>
    public delegate void deledateUpdateAlexaGraph(Image a_oAlexaGraph);
    public delegate void deledateUpdateAlexaData(CAlexaPlugin a_oAlexaData);

    public partial class formAlexa : Form
    {
        private IContainer components = null;

        /// <summary>
        /// Range code put into the graph URL; it is written on the form's thread before the graph
        /// worker starts, and that worker reads it.
        /// </summary>
        private string m_sRangeCode = string.Empty;
        /// <summary>
        /// Maps each combo caption to its range code; the selection handler looks up the selected
        /// item's text here, so every item must be a key.
        /// </summary>
        private Dictionary<string, string> m_oRanges = new Dictionary<string, string>();
        private CAlexaForm m_oAlexaForm = null;

        public formAlexa()
        {
            InitializeComponent();

            MyInitializeComponents();
        }

        protected void MyInitializeComponents()
        {
            m_oRanges.Add("7 Days", "7d");
            m_oRanges.Add("1 Month", "1m");
            m_oRanges.Add("3 Months", "3m");
            m_oRanges.Add("6 Months", "6m");
            m_oRanges.Add("1 Year", "1y");
            m_oRanges.Add("3 Years", "3y");
            m_oRanges.Add("5 Years", "5y");
            m_oRanges.Add("Max", "max");

            foreach (string key in m_oRanges.Keys)
                comboGraphRange.Items.Add(key);

            // Set together so the first graph, fetched before any selection, uses the range the
            // combo shows.
            m_sRangeCode = "6m";
            comboGraphRange.Text = "6 Months";
        }

        /// <summary>
        /// Use this instead of the base ShowDialog: it sets m_oAlexaForm, which both workers
        /// dereference, and then base.ShowDialog blocks until the form closes.
        /// </summary>
        public void ShowDialog(CAlexaForm a_oAlexaForm)
        {
            m_oAlexaForm = a_oAlexaForm;
            this.Text = m_oAlexaForm.sDomainTld + " - Alexa ranking graph";
            if (m_oAlexaForm.oAds != null)
                wbControl.DocumentText = m_oAlexaForm.oAds.sVerticalAdsBlock();
            // The workers hand their results to the form's window, so they start once it is shown.
            this.Shown += delegate { GetAndDisplayData(); };
            base.ShowDialog();
        }

        private void GetAndDisplayData()
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, hence these
            // checks.
            if (!bgWorker_AlexaGraph.IsBusy)
                bgWorker_AlexaGraph.RunWorkerAsync();

            if (!bgWorker_AlexaData.IsBusy)
                bgWorker_AlexaData.RunWorkerAsync();
        }

        /// <summary>
        /// On a worker thread this calls itself again through Invoke, which waits for the form's
        /// thread; there it shows the image and re-enables the combo that the selection handler
        /// disabled.
        /// </summary>
        protected void UpdateAlexaGraph(Image a_oAlexaGraph)
        {
            if (this.InvokeRequired)
            {
                deledateUpdateAlexaGraph oDelegate = new deledateUpdateAlexaGraph(UpdateAlexaGraph);
                this.Invoke(oDelegate, new object[] { a_oAlexaGraph });
            }
            else
            {
                pictureAlexaGraph.Image = a_oAlexaGraph;
                comboGraphRange.Enabled = true;
            }
        }

        /// <summary>
        /// Uses the same Invoke pattern, then appends six rows; the mouse handlers find the email
        /// row by its text "Email" and its second cell, so both must stay as they are.
        /// </summary>
        protected void UpdateAlexaData(CAlexaPlugin a_oAlexaData)
        {
            if (this.InvokeRequired)
            {
                deledateUpdateAlexaData oDelegate = new deledateUpdateAlexaData(UpdateAlexaData);
                this.Invoke(oDelegate, new object[] { a_oAlexaData });
            }
            else
            {
                ListViewItem oItem = null;
                ListViewItem.ListViewSubItem oData = null;

                oItem = listAlexaData.Items.Add("Title");
                oItem.SubItems.Add(a_oAlexaData.sTitle);

                oItem = listAlexaData.Items.Add("Email");
                // Without this the row's style overrides the sub item, and the underline and blue
                // colour set below would not show.
                oItem.UseItemStyleForSubItems = false;
                oData = oItem.SubItems.Add(a_oAlexaData.sEmail);
                oData.Font = new Font(this.Font, FontStyle.Underline);
                oData.ForeColor = Color.Blue;

                oItem = listAlexaData.Items.Add("Address");
                // Parts are joined as given, so empty fields leave bare separators; a city and
                // country alone give ", City, , , Country".
                oItem.SubItems.Add(a_oAlexaData.sAddressStreet + ", " + a_oAlexaData.sAddressCity + ", " + a_oAlexaData.sAddressState + ", " + a_oAlexaData.sAddressZip + ", " + a_oAlexaData.sAddressCountry);

                oItem = listAlexaData.Items.Add("Phones");
                oItem.SubItems.Add(a_oAlexaData.sPhone);

                oItem = listAlexaData.Items.Add("Owner");
                oItem.SubItems.Add(a_oAlexaData.sOwnerName);

                oItem = listAlexaData.Items.Add("Created");
                // The DateTime constructor throws ArgumentOutOfRangeException for an invalid date
                // such as month 0; the worker's catch takes it, and the rows above are already
                // added.
                oItem.SubItems.Add(new DateTime(a_oAlexaData.iCreateYear, a_oAlexaData.iCreateMonth, a_oAlexaData.iCreateDay).ToLongDateString());
            }
        }

        #region event handlers
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A click opens a mailto link only on the value cell of the Email row, whose bounds match
        /// SubItems[1], and only when an address is present; clicks on the label cell are ignored.
        /// </summary>
        private void listAlexaData_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem item = listAlexaData.GetItemAt(e.X, e.Y);
            if (item != null &&
                item.Text == "Email")
            {
                ListViewItem.ListViewSubItem emailSubItem = item.GetSubItemAt(e.X, e.Y);
                if (emailSubItem != null &&
                    emailSubItem.Bounds == item.SubItems[1].Bounds &&
                    emailSubItem.Text != string.Empty)
                {
                    WebBrowser bw = new WebBrowser();
                    bw.Navigate("mailto:" + emailSubItem.Text);
                }
            }
        }

        /// <summary>
        /// Uses the same test as the MouseDown handler, so the hand cursor shows exactly where a
        /// click would open mail.
        /// </summary>
        private void listAlexaData_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = listAlexaData.GetItemAt(e.X, e.Y);
            if (item != null &&
                item.Text == "Email")
            {
                ListViewItem.ListViewSubItem emailSubItem = item.GetSubItemAt(e.X, e.Y);
                if (emailSubItem != null &&
                    emailSubItem.Bounds == item.SubItems[1].Bounds &&
                    emailSubItem.Text != string.Empty)
                {
                    listAlexaData.Cursor = Cursors.Hand;
                    return;
                }
            }
            listAlexaData.Cursor = Cursors.Default;
        }

        private void comboGraphRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The caption set at construction selects the first range before the form has its
            // site; GetAndDisplayData fetches that graph.
            if (m_oAlexaForm != null && !bgWorker_AlexaGraph.IsBusy)
            {
                // Stays disabled until UpdateAlexaGraph runs, so no other range can be picked
                // while this download is in flight.
                comboGraphRange.Enabled = false;
                m_sRangeCode = m_oRanges[comboGraphRange.SelectedItem.ToString()];
                bgWorker_AlexaGraph.RunWorkerAsync(m_oAlexaForm);
            }
        }

        private void bgWorker_AlexaGraph_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(formAlexa));
                // Shows the placeholder image from the form resources while the new graph
                // downloads; the picture box is set on the form's thread.
                Image oPlaceholder = (Image)(resources.GetObject("pictureAlexaGraph.Image"));
                this.Invoke(new MethodInvoker(delegate { pictureAlexaGraph.Image = oPlaceholder; }));
                
                // The two tokens are replaced with the domain and the range code; with range 6m
                // the query ends in r=6m&y=t&z=3&h=300&w=610.
                string url = @"http://traffic.alexa.com/graph?c=1&f=555555&u=~~DOMAIN_TLD~~&r=~~GRAPH_RANGE~~&y=t&z=3&h=300&w=610";
                
                url = url.Replace("~~DOMAIN_TLD~~", m_oAlexaForm.sDomainTld);
                url = url.Replace("~~GRAPH_RANGE~~", m_sRangeCode);
                
                Image oAlexaGraph = csHttp.GetImageFromURL(url);
                UpdateAlexaGraph(oAlexaGraph);
            }
            catch (Exception ex)
            {
                // On failure the error goes to CExceptionsDrain.OnException and UpdateAlexaGraph
                // is not called.
                CExceptionsDrain.OnException(ex);
            }
        }

        private void bgWorker_AlexaData_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // RunSync completes before UpdateAlexaData reads the plugin's fields.
                CAlexaPlugin oAlexaData = new CAlexaPlugin(m_oAlexaForm.sDomainTld, null);
                oAlexaData.RunSync();
                UpdateAlexaData(oAlexaData);
            }
            catch (Exception ex)
            {
                CExceptionsDrain.OnException(ex);
            }
        }
        #endregion
    }
}
