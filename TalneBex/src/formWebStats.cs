using System;
using System.Windows.Forms;

namespace TalneBex
{
	/// <summary>
	/// Web stats of each tracked link and their totals: raw clicks, unique clicks and
	/// conversions for today, yesterday and all time.
	/// </summary>
	public partial class formWebStats : Form
	{
		private CWebStatsPlugin m_oWebStats = null;

		public formWebStats()
		{
			InitializeComponent();
		}

		private void formWebStats_Load(object sender, EventArgs e)
		{
			labelStatus.Text = "Getting stats...";

			m_oWebStats = new CWebStatsPlugin(CWebStatsSettings.sHopurlUsername, CWebStatsSettings.sHopurlPassword,
				CWebStatsSettings.iaUrlIds, new callbackWebStats(WebStats_Complete));
			m_oWebStats.RunAsync();
		}

		/// <summary>
		/// The callback comes on the plugin's thread.
		/// </summary>
		private void WebStats_Complete(CWebStatsPlugin a_oWebStats)
		{
			if (InvokeRequired)
			{
				Invoke(new callbackWebStats(WebStats_Complete), new object[] { a_oWebStats });
				return;
			}

			listStats.Items.Clear();
			foreach (CHopurlLink oHopurl in a_oWebStats.oHopurls)
				listStats.Items.Add(oStatsRow(oHopurl.sFriendlyName, oHopurl));
			listStats.Items.Add(oStatsRow("Total", a_oWebStats.oTotals));

			labelStatus.Text = a_oWebStats.sErrorMessage;
		}

		private static ListViewItem oStatsRow(string a_sName, CHopurlLink a_oHopurl)
		{
			ListViewItem oItem = new ListViewItem(a_sName);
			oItem.SubItems.Add(sStatsCell(a_oHopurl.oToday));
			oItem.SubItems.Add(sStatsCell(a_oHopurl.oYesterday));
			oItem.SubItems.Add(sStatsCell(a_oHopurl.oTotal));
			return oItem;
		}

		/// <summary>
		/// "raw / unique / conversions"
		/// </summary>
		private static string sStatsCell(CHopurlStatiticsUnit a_oUnit)
		{
			return a_oUnit.iRaw.ToString() + " / " + a_oUnit.iUnique.ToString() + " / " + a_oUnit.iConversion.ToString();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void formWebStats_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_oWebStats != null) m_oWebStats.Abort();
		}
	}
}
