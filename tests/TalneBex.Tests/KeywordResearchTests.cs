using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TalneBex.Tests
{
	public class KeywordResearchTests
	{
		private const string HEADER = "Keywords, Searches, Min CPC, Max CPC, Min daily clicks, Max daily clicks, Min Daily cost, Max daily cost";

		/// <summary>Imports a file through the research form's import button and its dialog.</summary>
		private static void Import(formKeywordResearch a_fResearch, string a_sFile)
		{
			using (CModalDriver oDriver = new CModalDriver(f => f is formKeywordImport, f =>
			{
				CPrivate.Get<TextBox>(f, "textFile").Text = a_sFile;
				CPrivate.Get<Button>(f, "buttonImport").PerformClick();
			}))
			{
				CPrivate.Get<ToolStripItem>(a_fResearch, "tsbutton_EnterKeywords").PerformClick();
				Assert.True(oDriver.bDone);
			}
		}

		private static string[] asListed(formKeywordResearch a_fResearch)
		{
			return CPrivate.Get<ListView>(a_fResearch, "listKeywords").Items.Cast<ListViewItem>()
				.Select(i => i.Text + "=" + i.SubItems[1].Text).OrderBy(s => s).ToArray();
		}

		private static void WithResearch(Action<formKeywordResearch, string> a_fTest)
		{
			string sDir = Path.Combine(Path.GetTempPath(), "TalneBexTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			using (new CRegistryScope())
			using (new IEToolbar())
			{
				formKeywordResearch fResearch = new formKeywordResearch();
				fResearch.Show();
				try
				{
					a_fTest(fResearch, sDir);
				}
				finally
				{
					// The bid request for the imported list ends (without network) before the form goes.
					CToolbarBrowser.Pump(() => CPrivate.Get<Button>(fResearch, "buttonSave").Enabled, 3000);
					fResearch.Dispose();
					Directory.Delete(sDir, true);
				}
			}
		}

		[Fact]
		public void AnImportedListFillsTheListIsSavedAsTxtAndCsvAndClearEmptiesIt()
		{
			WithResearch((fResearch, sDir) =>
			{
				string sFile = Path.Combine(sDir, "in.csv");
				File.WriteAllText(sFile, "Keywords,Searches\r\nsolar panels,1200\r\nsolar power,800\r\n");
				Import(fResearch, sFile);
				Assert.Equal(new[] { "solar panels=1200", "solar power=800" }, asListed(fResearch));

				SaveFileDialog oDialog = CPrivate.Get<SaveFileDialog>(fResearch, "saveFileDialog1");
				foreach (string sName in new[] { "out.txt", "out.csv" })
				{
					using (CSaveDialogDriver.Answer(oDialog, sName.EndsWith("txt") ? 1 : 2, Path.Combine(sDir, sName)))
						CPrivate.Get<ToolStripItem>(fResearch, "tsbutton_Save").PerformClick();
					string[] asLines = File.ReadAllLines(Path.Combine(sDir, sName));
					Assert.Equal(HEADER, asLines[0]);
					Assert.Equal(new[] { "solar panels,1200,", "solar power,800," }, asLines.Skip(1).Select(s => s.Substring(0, s.IndexOf(',', s.IndexOf(',') + 1) + 1)).ToArray());
					Assert.All(asLines.Skip(1), s => Assert.Equal(8, s.Split(',').Length));
				}

				CPrivate.Get<ToolStripItem>(fResearch, "tsbutton_ClearKeywords").PerformClick();
				Assert.Empty(asListed(fResearch));
				// Cancel saves nothing, though the dialog still holds the last file's name.
				using (CSaveDialogDriver.Cancel(oDialog))
					CPrivate.Get<ToolStripItem>(fResearch, "tsbutton_Save").PerformClick();
				Assert.Equal(3, File.ReadAllLines(Path.Combine(sDir, "out.csv")).Length);
				File.Delete(Path.Combine(sDir, "out.txt"));
				using (CSaveDialogDriver.Answer(oDialog, 1, Path.Combine(sDir, "out.txt")))
					CPrivate.Get<ToolStripItem>(fResearch, "tsbutton_Save").PerformClick();
				Assert.Equal(new[] { HEADER }, File.ReadAllLines(Path.Combine(sDir, "out.txt")));
			});
		}

		/// <summary>A file without a Keywords column is a plain list: one keyword a line, blank lines dropped.</summary>
		[Fact]
		public void AFileWithoutAKeywordsColumnIsReadAsOneKeywordALine()
		{
			WithResearch((fResearch, sDir) =>
			{
				string sFile = Path.Combine(sDir, "in.txt");
				File.WriteAllText(sFile, "solar panels\r\n\r\n  wind power  \n");
				Import(fResearch, sFile);
				Assert.Equal(new[] { "solar panels=0", "wind power=0" }, asListed(fResearch));
			});
		}
	}
}
