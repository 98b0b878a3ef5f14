using System;
using System.Windows.Forms;

namespace TalneBex
{
	/// <summary>
	/// Shows the "Editor's Picks" ads as the toolbar will show them.
	/// </summary>
	public partial class formAffiliateAds : Form
	{
		public formAffiliateAds(CAds a_oAds)
		{
			InitializeComponent();
			wbAds.DocumentText = "<html><body>" + a_oAds.sVerticalAdsBlock() + "</body></html>";
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
