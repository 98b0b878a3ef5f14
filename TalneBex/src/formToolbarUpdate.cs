using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalneBex
{
	/// <summary>
	/// Tells that a newer version is out: download it now, or be reminded later.
	/// </summary>
	public partial class formToolbarUpdate : Form
	{
		private bool m_bRemindLater = false;
		private string m_sDownloadUrl = string.Empty;

		public formToolbarUpdate()
		{
			InitializeComponent();
		}

		public bool bRemindLater
		{
			get { return m_bRemindLater; }
		}

		/// <summary>
		/// True when the user chose Download or Remind Me Later; false when the window was just
		/// closed.
		/// </summary>
		public bool ShowDialog(CToolbarVersion a_oCurrentVersion, CToolbarVersion a_oNewerVersion)
		{
			labelCurrentVersion.Text = "Installed version: " + a_oCurrentVersion.sCode;
			labelNewerVersion.Text = "New version: " + a_oNewerVersion.sCode;
			m_sDownloadUrl = a_oNewerVersion.sDownloadUrl;
			linkDownload.Text = m_sDownloadUrl;

			return ShowDialog() == DialogResult.OK;
		}

		private void buttonDownload_Click(object sender, EventArgs e)
		{
			m_bRemindLater = false;
			Process.Start(m_sDownloadUrl);
			DialogResult = DialogResult.OK;
		}

		private void linkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			buttonDownload.PerformClick();
		}

		private void buttonRemindLater_Click(object sender, EventArgs e)
		{
			m_bRemindLater = true;
			DialogResult = DialogResult.OK;
		}
	}
}
