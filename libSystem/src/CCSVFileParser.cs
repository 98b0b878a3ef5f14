/*
 * Parses comma-separated text whose first line holds column titles into a title array and a jagged
 * array of field rows, then serves single fields by row and column index or by title. bParse fills
 * both arrays, and every accessor reads them, so a successful bParse must come before any other
 * call.
 */
using System;

namespace libSystem
{
	/// <summary>
	/// Summary description for CCSVFileParser.
	/// </summary>
	public class CCSVFileParser
	{
		private string[]		m_saTitles = null;
		private string[][]		m_saaFields = null;

		public CCSVFileParser()
		{
		}

		/// <summary>
		/// Splits on '\n' only; carriage returns are removed later, line by line. Titles come from
		/// the first line and data rows from the rest, and parsing stops at the first step that
		/// fails.
		/// </summary>
		public bool bParse(string a_sFileText)
		{
			string[] saLines = a_sFileText.Split('\n');
			if (saLines.Length == 0)
			{
				return false;
			}

			if (!bParseTitles(saLines[0]))
			{
				return false;
			}

			if (!bParseDataRows(saLines))
			{
				return false;
			}

			return true;
		}

		public int nRows()
		{
			return m_saaFields.Length;
		}

		public int nColumns()
		{
			return m_saTitles.Length;
		}

        public string sColumnTitle(int a_nColumn)
        {
            if (a_nColumn < 0 || a_nColumn >= m_saTitles.Length)
            {
                throw new Exception("Invalid column index (" + a_nColumn.ToString() + ")");
            }
            return m_saTitles[a_nColumn];
        }

		/// <summary>
		/// Fields beyond the ones a row supplied hold null, since each row array is sized to the
		/// title count but filled only as far as that row's fields go.
		/// </summary>
		public string sField(int a_nRow, int a_nColumn)
		{
			if (a_nRow < 0 || a_nRow >= nRows())
			{
				throw new Exception("Invalid row index (" + a_nRow.ToString() + ")");
			}
            if (a_nColumn < 0 || a_nColumn >= m_saTitles.Length)
			{
				throw new Exception("Invalid column index (" + a_nColumn.ToString() + ")");
			}
			return m_saaFields[a_nRow][a_nColumn];
		}

		/// <summary>
		/// Title lookup is exact and case-sensitive; the first matching column wins.
		/// </summary>
		public string sField(int a_nRow, string a_sTitle)
		{
			int nCol = nColumns(a_sTitle);
			if (nCol < 0)
			{
				throw new Exception("Title not found in the file (" + a_sTitle + ")");
			}
			return sField(a_nRow, nCol);
		}

		private bool bParseTitles(string a_sFirstLine)
		{
            string[] saTitles = a_sFirstLine.Replace("\r", "").Split(',');
            if (saTitles.Length == 0)
            {
                return false;
            }
            int nTitles = saTitles.Length;
            // A trailing comma leaves an empty last title, which is dropped, so "A,B," gives two
            // columns.
            if (saTitles[nTitles - 1].Trim() == string.Empty)
            {
                nTitles--;
            }
            m_saTitles = new string[nTitles];
            for (int i = 0; i < nTitles; i++)
            {
                m_saTitles[i] = saTitles[i].Trim();
            }
            return true;
		}

		private bool bParseDataRows(string[] a_saRows)
		{
            // Index 0 is the title line, so the data row count is one less than the line count. A
            // blank last line is not counted either: "A,B\n1,2\n" gives lines ["A,B","1,2",""] and
            // one data row.
            int nRows = a_saRows.Length - 1;
			if (a_saRows[nRows].Trim() == string.Empty)
			{
				nRows--;
			}
			if (nRows < 0)
			{
				return false;
			}
			m_saaFields = new string[nRows][];
			for (int i = 0; i < nRows; i++)
			{
                string sLine = a_saRows[i + 1].Replace("\r", "").Trim();
                // A line starting with a quote is treated as quoted fields joined by "," and
                // converted to '\r'-separated text. For example, "a","b" becomes a\rb and then
                // splits into a and b.
                bool bNewFeature = (sLine.Length > 0) && (sLine[0] == '"');

				if (bNewFeature)
				{
                    sLine = sLine.Replace("\",\"", "\r");
			        sLine = sLine.Replace("\",", "");
			        sLine = sLine.Substring(1);
			        if (sLine.EndsWith("\""))
			        {
			            sLine = sLine.Substring(0, sLine.Length - 1);
			        }
				}
				else
				{
					// For unquoted lines every comma is a separator, so x, y splits into x and y
					// after trimming.
					sLine = sLine.Replace(",", "\r");
				}

                string[] saFields = sLine.Split('\r');
                // A row with more fields than titles makes the whole parse fail.
                if (saFields.Length > m_saTitles.Length)
                {
                    return false;
                }
				m_saaFields[i] = new string[m_saTitles.Length];
				for (int j = 0; j < saFields.Length; j++)
				{
					string s = saFields[j].Trim();
					m_saaFields[i][j] = s;
				}
			}
			return true;
		}

		private int nColumns(string a_sTitle)
		{
			for (int i = 0; i < m_saTitles.Length; i++)
			{
				if (m_saTitles[i] == a_sTitle)
				{
					return i;
				}
			}
			return -1;
		}

		
	}
}
