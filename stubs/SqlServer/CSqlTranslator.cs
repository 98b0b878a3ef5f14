// Stands in for SQL Server's T-SQL parser: splits a batch into statements and turns the T-SQL the
// code writes (TOP, SCOPE_IDENTITY(), WITH (NOLOCK), dbo., [names], IDENTITY, GETDATE(), mdy date
// literals) into SQLite's dialect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
	public static class CSqlTranslator
	{
		private const RegexOptions RX = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

		/// <summary>
		/// Statements of a batch: split at ';' and at GO lines, comments dropped; string literals and
		/// [names] are kept whole.
		/// </summary>
		public static List<string> saSplit(string a_sBatch)
		{
			List<string> saStatements = new List<string>();
			StringBuilder sbCurrent = new StringBuilder();
			string s = a_sBatch ?? string.Empty;
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (c == '\'' || c == '[' || c == '"')
				{
					int iEnd = iEndOfQuoted(s, i);
					sbCurrent.Append(s, i, iEnd - i);
					i = iEnd;
				}
				else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
				{
					while (i < s.Length && s[i] != '\n')
						i++;
				}
				else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
				{
					int iEnd = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = iEnd < 0 ? s.Length : iEnd + 2;
					sbCurrent.Append(' ');
				}
				else if (c == ';')
				{
					AddStatement(saStatements, sbCurrent);
					i++;
				}
				else if ((c == 'G' || c == 'g') && bIsGoLine(s, i))
				{
					AddStatement(saStatements, sbCurrent);
					i += 2;
				}
				else
				{
					sbCurrent.Append(c);
					i++;
				}
			}
			AddStatement(saStatements, sbCurrent);
			return saStatements;
		}

		private static void AddStatement(List<string> a_saStatements, StringBuilder a_sbCurrent)
		{
			string sStatement = a_sbCurrent.ToString().Trim();
			if (sStatement.Length > 0)
				a_saStatements.Add(sStatement);
			a_sbCurrent.Length = 0;
		}

		// "GO" alone on its line
		private static bool bIsGoLine(string s, int i)
		{
			if (i + 1 >= s.Length || char.ToUpperInvariant(s[i + 1]) != 'O')
				return false;
			int iStart = s.LastIndexOf('\n', i == 0 ? 0 : i - 1);
			if (s.Substring(iStart + 1, i - iStart - 1).Trim().Length > 0)
				return false;
			int iEnd = s.IndexOf('\n', i);
			if (iEnd < 0)
				iEnd = s.Length;
			return s.Substring(i + 2, iEnd - i - 2).Trim().Length == 0;
		}

		// Index just past the literal / bracketed name starting at a_iStart ('' and ]] escape).
		private static int iEndOfQuoted(string s, int a_iStart)
		{
			char cClose = s[a_iStart] == '[' ? ']' : s[a_iStart];
			int i = a_iStart + 1;
			while (i < s.Length)
			{
				if (s[i] == cClose)
				{
					if (i + 1 < s.Length && s[i + 1] == cClose)
					{
						i += 2;
						continue;
					}
					return i + 1;
				}
				i++;
			}
			return s.Length;
		}

		/// <summary>
		/// The SQLite form of one T-SQL statement, or null for a statement that does nothing here
		/// (SET options, USE).
		/// </summary>
		public static string sTranslate(string a_sStatement)
		{
			// Literals are set aside as \u0001n\u0002 so that no rewrite touches them.
			List<string> saLiterals = new List<string>();
			StringBuilder sbCode = new StringBuilder();
			string s = a_sStatement;
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (c == '\'')
				{
					int iEnd = iEndOfQuoted(s, i);
					// N'...' is a plain '...' in SQLite
					if (sbCode.Length > 0 && (sbCode[sbCode.Length - 1] == 'N' || sbCode[sbCode.Length - 1] == 'n')
						&& (sbCode.Length == 1 || !char.IsLetterOrDigit(sbCode[sbCode.Length - 2]) && sbCode[sbCode.Length - 2] != '_'))
						sbCode.Length--;
					sbCode.Append('\u0001').Append(saLiterals.Count).Append('\u0002');
					saLiterals.Add(sLiteral(s.Substring(i, iEnd - i)));
					i = iEnd;
				}
				else if (c == '[' || c == '"')
				{
					int iEnd = iEndOfQuoted(s, i);
					string sName = s.Substring(i + 1, Math.Max(0, iEnd - i - 2));
					if (c == '[')
						sName = sName.Replace("]]", "]");
					else
						sName = sName.Replace("\"\"", "\"");
					sbCode.Append('"').Append(sName.Replace("\"", "\"\"")).Append('"');
					i = iEnd;
				}
				else
				{
					sbCode.Append(c);
					i++;
				}
			}
			string sCode = sbCode.ToString().Trim();

			if (Regex.IsMatch(sCode, @"^(SET|USE)\s", RX))
				return null;

			sCode = Regex.Replace(sCode, @"(""dbo""|\bdbo)\s*\.\s*", "", RX);
			sCode = Regex.Replace(sCode, @"\bWITH\s*\(\s*NOLOCK\s*\)", " ", RX);
			sCode = Regex.Replace(sCode, @"\(\s*NOLOCK\s*\)", " ", RX);
			sCode = Regex.Replace(sCode, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()", RX);

			Match oTop = Regex.Match(sCode, @"^SELECT\s+(DISTINCT\s+)?TOP\s*(\(\s*(\d+)\s*\)|(\d+))\s*", RX);
			if (oTop.Success)
			{
				string sCount = oTop.Groups[3].Success ? oTop.Groups[3].Value : oTop.Groups[4].Value;
				sCode = "SELECT " + oTop.Groups[1].Value + sCode.Substring(oTop.Length) + " LIMIT " + sCount;
			}

			if (Regex.IsMatch(sCode, @"^CREATE\s+TABLE\b", RX))
				sCode = sCreateTable(sCode);

			sCode = Regex.Replace(sCode, @"\bGETDATE\s*\(\s*\)", "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))", RX);

			return Regex.Replace(sCode, "\u0001(\\d+)\u0002", m => saLiterals[int.Parse(m.Groups[1].Value)]);
		}

		// An identity column becomes SQLite's rowid alias; text columns compare without case, as
		// under SQL Server's default _CI_ collation.
		private static string sCreateTable(string a_sCode)
		{
			string sCode = Regex.Replace(a_sCode,
				@"""(int|integer|bigint|smallint|tinyint|bit|float|real|decimal|numeric|money|datetime|smalldatetime|date|n?varchar|n?char|n?text|image|varbinary|binary|uniqueidentifier)""",
				"$1", RX);
			bool bIdentity = false;
			sCode = Regex.Replace(sCode,
				@"\b(int|integer|bigint)\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?(\s+(NON)?CLUSTERED)?",
				m => { bIdentity = true; return "INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL"; }, RX);
			if (bIdentity)
				sCode = Regex.Replace(sCode, @",\s*(CONSTRAINT\s+""?\w+""?\s+)?PRIMARY\s+KEY(\s+(NON)?CLUSTERED)?\s*\([^)]*\)", "", RX);
			sCode = Regex.Replace(sCode, @"\b(NON)?CLUSTERED\b", "", RX);
			sCode = Regex.Replace(sCode, @"\bWITH\s*\(\s*(PAD_INDEX|STATISTICS_NORECOMPUTE|IGNORE_DUP_KEY|ALLOW_ROW_LOCKS|ALLOW_PAGE_LOCKS|FILLFACTOR)[^)]*\)", "", RX);
			sCode = Regex.Replace(sCode, @"\s*\b(TEXTIMAGE_)?ON\s+""PRIMARY""", "", RX);
			sCode = Regex.Replace(sCode, @"\(\s*max\s*\)", "", RX);
			sCode = Regex.Replace(sCode, @"\b(n?varchar|n?char|n?text)\b(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", RX);
			return sCode;
		}

		// A literal; an m/d/yyyy date (what DateTime.ToShortDateString gives, read by SQL Server as
		// mdy) is written the way datetime values are stored, so that comparisons order correctly.
		private static string sLiteral(string a_sLiteral)
		{
			Match oDate = Regex.Match(a_sLiteral, @"^'(\d{1,2})/(\d{1,2})/(\d{4})(\s+(\d{1,2}):(\d{2})(:(\d{2}))?\s*([AaPp][Mm])?)?'$");
			if (!oDate.Success)
				return a_sLiteral;
			try
			{
				int iHour = oDate.Groups[5].Success ? int.Parse(oDate.Groups[5].Value) : 0;
				if (oDate.Groups[9].Success)
				{
					bool bPm = char.ToUpperInvariant(oDate.Groups[9].Value[0]) == 'P';
					iHour = iHour % 12 + (bPm ? 12 : 0);
				}
				DateTime dt = new DateTime(
					int.Parse(oDate.Groups[3].Value), int.Parse(oDate.Groups[1].Value), int.Parse(oDate.Groups[2].Value),
					iHour,
					oDate.Groups[6].Success ? int.Parse(oDate.Groups[6].Value) : 0,
					oDate.Groups[8].Success ? int.Parse(oDate.Groups[8].Value) : 0);
				return "'" + sDateTime(dt) + "'";
			}
			catch (ArgumentOutOfRangeException)
			{
				return a_sLiteral;
			}
		}

		/// <summary>
		/// How a datetime is stored in SQLite: text that sorts in time order.
		/// </summary>
		public static string sDateTime(DateTime a_dt)
		{
			return a_dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}
	}
}
