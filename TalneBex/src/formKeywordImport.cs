using System;
using System.IO;
using System.Windows.Forms;
using libSystem;
using libSystem.Utils.Keywords2;

namespace TalneBex
{
	/// <summary>
	/// Reads a keyword list from a file: a CSV file with a "Keywords" column (and, if it has one,
	/// a "Searches" column), as Save in the keyword research writes it, or a text file with one
	/// keyword a line.
	/// </summary>
	public partial class formKeywordImport : Form
	{
		private CAdWordsKeywordList m_oKeywordList = null;

		public formKeywordImport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null when the user cancelled.
		/// </summary>
		public CAdWordsKeywordList oKeywordList
		{
			get { return m_oKeywordList; }
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			openFileDialog1.Filter = "Text files (*.txt)|*.txt|CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
				textFile.Text = openFileDialog1.FileName;
		}

		private void buttonImport_Click(object sender, EventArgs e)
		{
			try
			{
				m_oKeywordList = oReadKeywords(File.ReadAllText(textFile.Text));
				DialogResult = DialogResult.OK;
			}
			catch (Exception exp)
			{
				CExceptionsDrain.OnException(exp);
				MessageBox.Show("The file could not be read: " + exp.Message, "TalneBex",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			m_oKeywordList = null;
			DialogResult = DialogResult.Cancel;
		}

		private CAdWordsKeywordList oReadKeywords(string a_sFileText)
		{
			CAdWordsKeywordList oKeywords = new CAdWordsKeywordList();
			CCSVFileParser oParser = new CCSVFileParser();

			if (oParser.bParse(a_sFileText) && iColumn(oParser, "Keywords") >= 0)
			{
				int iKeywordColumn = iColumn(oParser, "Keywords");
				int iSearchesColumn = iColumn(oParser, "Searches");

				for (int i = 0; i < oParser.nRows(); i++)
				{
					CKeyword oKeyword = new CKeyword(oParser.sField(i, iKeywordColumn) ?? string.Empty);
					if (iSearchesColumn >= 0)
						oKeyword.iSearches = csConvert.ToInt32(oParser.sField(i, iSearchesColumn));
					if (oKeyword.sKeyword != string.Empty)
						oKeywords.Add(new CAdWordsKeyword(oKeyword));
				}
			}
			else
			{
				// a plain list: one keyword a line
				foreach (string sLine in a_sFileText.Split('\n'))
				{
					CKeyword oKeyword = new CKeyword(sLine.Trim());
					if (oKeyword.sKeyword != string.Empty)
						oKeywords.Add(new CAdWordsKeyword(oKeyword));
				}
			}

			return oKeywords;
		}

		private static int iColumn(CCSVFileParser a_oParser, string a_sTitle)
		{
			for (int i = 0; i < a_oParser.nColumns(); i++)
				if (string.Compare(a_oParser.sColumnTitle(i), a_sTitle, true) == 0)
					return i;
			return -1;
		}
	}
}
