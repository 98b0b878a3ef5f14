using System;
using System.Windows.Forms;

namespace TalneBex
{
	/// <summary>
	/// About: the toolbar's name and installed version.
	/// </summary>
	public partial class formAbout : Form
	{
		public formAbout(CToolbarVersion a_oToolbarVersion)
		{
			InitializeComponent();
			labelVersion.Text = "Version " + a_oToolbarVersion.sCode;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
