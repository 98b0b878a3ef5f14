// Stands in for a SQL Server error: its number and message, sent to the client as an ERROR token
// (severity 16) so that SqlClient throws SqlException.
using System;

namespace SqlServer
{
	public class CSqlError : Exception
	{
		public int iNumber = 50000;

		public CSqlError(int a_iNumber, string a_sMessage)
			: base(a_sMessage)
		{
			iNumber = a_iNumber;
		}

		/// <summary>
		/// The SQL Server error for what SQLite (or this stand-in) reported.
		/// </summary>
		public static CSqlError oFrom(Exception a_oError)
		{
			if (a_oError is CSqlError)
				return (CSqlError)a_oError;
			string sMessage = a_oError.Message ?? string.Empty;
			int iNumber = 50000;
			if (sMessage.IndexOf("no such table", StringComparison.OrdinalIgnoreCase) >= 0)
				iNumber = 208;
			else if (sMessage.IndexOf("no such column", StringComparison.OrdinalIgnoreCase) >= 0)
				iNumber = 207;
			else if (sMessage.IndexOf("syntax error", StringComparison.OrdinalIgnoreCase) >= 0)
				iNumber = 102;
			else if (sMessage.IndexOf("UNIQUE constraint", StringComparison.OrdinalIgnoreCase) >= 0)
				iNumber = 2627;
			else if (sMessage.IndexOf("NOT NULL constraint", StringComparison.OrdinalIgnoreCase) >= 0)
				iNumber = 515;
			else if (sMessage.IndexOf("already exists", StringComparison.OrdinalIgnoreCase) >= 0)
				iNumber = 2714;
			sMessage = sMessage.Replace("\r", " ").Replace("\n", " ").Trim();
			if (sMessage.StartsWith("SQLite error", StringComparison.OrdinalIgnoreCase))
				sMessage = sMessage.Substring("SQLite error".Length).Trim();
			return new CSqlError(iNumber, sMessage);
		}
	}
}
