using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace ToolJobs.Tests
{
	[Collection("Tools")]
	public class ContentWizardTests
	{
		[Fact]
		public void TheWizardFindsArticlesDownloadsOneRewritesAndSavesIt()
		{
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			formArticles oForm = null;
			string sFile = Path.Combine(Path.GetTempPath(), "ToolJobs-" + Guid.NewGuid().ToString("N") + ".txt");
			try
			{
				CHost.oItem(oWindow, "tsTextSearch").Text = "blue widgets";
				((ToolStripSplitButton)CHost.oItem(oWindow, "tsSplitButtonContent")).PerformButtonClick();
				oForm = CTools.oWaitForm<formArticles>();
				Assert.Equal("blue widgets", CTools.Get<ToolStripTextBox>(oForm, "tstextKeyword").Text);

				ListView oList = CTools.Get<ListView>(oForm, "listArticles");
				CTools.Get<ToolStripSplitButton>(oForm, "tsbuttonSearch").PerformButtonClick();
				CHost.Pump(() => CTools.Get<ToolStripSplitButton>(oForm, "tsbuttonSearch").Enabled, 10);
				ListViewItem oRow = Assert.Single(oList.Items.Cast<ListViewItem>());
				Assert.Equal(new[] { "http://ezinearticles.com/?How-to-Choose-Blue-Widgets&id=1002345", "How to Choose Blue Widgets",
					"Blue widgets come in many shades. Here is how to pick the right one for your home.", "Feb 11, 2008" },
					oRow.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(o => o.Text));

				// The chosen article comes down into the original and the rewritten boxes.
				oRow.Selected = true;
				CTools.Press(oList);
				RichTextBox rtbOriginal = CTools.Get<RichTextBox>(oForm, "rtbOriginalArticle");
				RichTextBox rtbRewritten = CTools.Get<RichTextBox>(oForm, "rtbRewrittenArticle");
				CHost.Pump(() => rtbOriginal.Text != "", 10);
				Assert.Equal("How to Choose Blue Widgets", CTools.Get<TextBox>(oForm, "textOriginalTitle").Text);
				Assert.StartsWith("Blue widgets come in many shades, and the shade matters less than the fit. Measure the space first.", rtbOriginal.Text);
				Assert.EndsWith("so you can return a widget that does not fit.", rtbOriginal.Text);
				Assert.Equal(rtbOriginal.Text, rtbRewritten.Text);

				// At 100% every word that the thesaurus knows is swapped for one of its synonyms.
				string sOriginal = rtbOriginal.Text;
				CTools.Get<NumericUpDown>(oForm, "nupRewrite").Value = 100;
				CTools.Press(CTools.Get<Button>(oForm, "buttonRewrite"));
				libSystem.CThesaurus2 oThesaurus = new libSystem.CThesaurus2();
				string[] asOriginal = sOriginal.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				string[] asRewritten = rtbRewritten.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal(asOriginal.Length, asRewritten.Length);
				Assert.Contains(asOriginal, s => oThesaurus.ContainsKey(s));
				for (int i = 0; i < asOriginal.Length; i++)
				{
					if (oThesaurus.ContainsKey(asOriginal[i]) && oThesaurus[asOriginal[i]].Length > 0)
						Assert.Contains(asRewritten[i], oThesaurus[asOriginal[i]]);
					else
						Assert.Equal(asOriginal[i], asRewritten[i]);
				}

				SaveFileDialog oDialog = CTools.Get<SaveFileDialog>(oForm, "saveFileDialog1");
				// Opened in the file's folder, not in Mono's last folder, which may be gone.
				oDialog.InitialDirectory = Path.GetDirectoryName(sFile);
				using (new CModalDriver(f => f.GetType().Name == "FileDialogForm" || f.Text == "Save As", f =>
				{
					CTools.Get<ComboBox>(oDialog, "fileTypeComboBox").SelectedIndex = 0;
					CTools.Get<ComboBox>(oDialog, "fileNameComboBox").Text = sFile;
					CTools.Get<Button>(oDialog, "openSaveButton").PerformClick();
				}))
					CTools.Press(CTools.Get<Button>(oForm, "buttonSave"));
				Assert.Equal("How to Choose Blue Widgets\n\n" + rtbRewritten.Text, File.ReadAllText(sFile));

				// A second search, typed into the wizard's keyword box, lists only its own articles.
				CHost.ClickAndType(CTools.Get<ToolStripTextBox>(oForm, "tstextKeyword").TextBox, "seo");
				CTools.Get<ToolStripSplitButton>(oForm, "tsbuttonSearch").PerformButtonClick();
				CHost.Pump(() => CTools.Get<ToolStripSplitButton>(oForm, "tsbuttonSearch").Enabled, 10);
				Assert.Equal(new[] { "Ten Keyword Research Mistakes" }, oList.Items.Cast<ListViewItem>().Select(o => o.SubItems[1].Text));
			}
			finally
			{
				if (oForm != null)
					oForm.Close();
				oWindow.Close();
				File.Delete(sFile);
			}
		}
	}
}
