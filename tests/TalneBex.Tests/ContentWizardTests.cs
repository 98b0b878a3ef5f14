using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using libSystem;
using Xunit;

namespace TalneBex.Tests
{
	public class ContentWizardTests
	{
		[Fact]
		public void TheWizardRewritesWithSynonymsAtTheChosenPercentageAndSavesTxtAndHtm()
		{
			CThesaurus2 oThesaurus = new CThesaurus2();
			string[] asKnown = oThesaurus.Where(p => p.Key.All(char.IsLower) && p.Value.Length > 0 && p.Value.All(s => s.Length > 0 && !s.Contains(" ")))
				.Select(p => p.Key).Take(4).ToArray();
			Assert.Equal(4, asKnown.Length);
			string sBody = asKnown[0] + " zzqx " + asKnown[1] + " " + asKnown[2] + " qqzy " + asKnown[3];
			string sDir = Path.Combine(Path.GetTempPath(), "TalneBexTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);

			using (new CRegistryScope())
			using (IEToolbar oToolbar = new IEToolbar())
			{
				oToolbar.formArticles__Launch("solar");
				formArticles fArticles = Application.OpenForms.OfType<formArticles>().Last();
				try
				{
					// The user enters an article of their own.
					using (new CModalDriver(f => f is formContentInsert, f =>
					{
						CPrivate.Get<TextBox>(f, "textTitle").Text = " My Title ";
						CPrivate.Get<RichTextBox>(f, "rtbArticle").Text = sBody;
						CPrivate.Get<Button>(f, "buttonOK").PerformClick();
					}))
						CPrivate.Get<ToolStripItem>(fArticles, "tsbuttonEnterContent").PerformClick();
					Assert.Equal("My Title", CPrivate.Get<TextBox>(fArticles, "textRewrittenTitle").Text);
					Action<string> fPress = sButton => CPrivate.Get<Button>(fArticles, sButton).PerformClick();

					RichTextBox rtbRewritten = CPrivate.Get<RichTextBox>(fArticles, "rtbRewrittenArticle");
					NumericUpDown nupRewrite = CPrivate.Get<NumericUpDown>(fArticles, "nupRewrite");

					nupRewrite.Value = 100;
					fPress("buttonRewrite");
					string[] asOriginal = sBody.Split(' ');
					string[] asRewritten = rtbRewritten.Text.TrimEnd(' ').Split(' ');
					Assert.Equal(asOriginal.Length, asRewritten.Length);
					for (int i = 0; i < asOriginal.Length; i++)
					{
						if (oThesaurus.ContainsKey(asOriginal[i]))
							Assert.Contains(asRewritten[i], oThesaurus[asOriginal[i]]);
						else
							Assert.Equal(asOriginal[i], asRewritten[i]);
					}
					string sRewritten = rtbRewritten.Text;

					// The original box still holds the article; a rewrite at 0% changes nothing.
					Assert.Equal(sBody, CPrivate.Get<RichTextBox>(fArticles, "rtbOriginalArticle").Text.TrimEnd(' '));
					nupRewrite.Value = 0;
					fPress("buttonRewrite");
					Assert.Equal(sBody, rtbRewritten.Text.TrimEnd(' '));

					nupRewrite.Value = 100;
					fPress("buttonRewrite");
					sRewritten = rtbRewritten.Text;

					SaveFileDialog oDialog = CPrivate.Get<SaveFileDialog>(fArticles, "saveFileDialog1");
					string sTxt = Path.Combine(sDir, "article.txt");
					string sHtm = Path.Combine(sDir, "article.htm");
					using (CSaveDialogDriver.Answer(oDialog, 1, sTxt))
						fPress("buttonSave");
					using (CSaveDialogDriver.Answer(oDialog, 2, sHtm))
						fPress("buttonSave");

					Assert.Equal("My Title\n\n" + sRewritten, File.ReadAllText(sTxt));
					string sHtml = File.ReadAllText(sHtm);
					Assert.StartsWith("<html><head><title>My Title</title></head><body>", sHtml);
					Assert.Contains(sRewritten.Split(' ')[0], sHtml);
					Assert.EndsWith("</body></html>", sHtml);
				}
				finally
				{
					fArticles.Dispose();
					Directory.Delete(sDir, true);
				}
			}
		}
	}
}
