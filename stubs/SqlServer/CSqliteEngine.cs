// Stands in for SQL Server's database engine: runs each translated statement on SQLite (through
// Mono.Data.Sqlite) and hands back its rows typed as SQL Server would type them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
	public class CSqliteEngine : IDisposable
	{
		private SqliteConnection m_oConnection = null;
		private readonly object m_oLock = new object();

		/// <param name="a_sDbPath">the SQLite file, or null for a database in memory</param>
		public CSqliteEngine(string a_sDbPath)
		{
			string sSource = string.IsNullOrEmpty(a_sDbPath) ? ":memory:" : a_sDbPath;
			m_oConnection = new SqliteConnection("Data Source=" + sSource + ";Version=3");
			m_oConnection.Open();
		}

		/// <summary>
		/// Statements of a batch run together: no other session runs in between, so
		/// last_insert_rowid() is this batch's.
		/// </summary>
		public object oLock
		{
			get { return m_oLock; }
		}

		/// <summary>
		/// Runs every statement of a T-SQL script (a schema file); throws on the first error.
		/// </summary>
		public void RunScript(string a_sScript)
		{
			lock (m_oLock)
			{
				foreach (string sStatement in CSqlTranslator.saSplit(a_sScript))
				{
					try
					{
						Execute(sStatement, null);
					}
					catch (Exception x)
					{
						CSqlError oError = CSqlError.oFrom(x);
						throw new CSqlError(oError.iNumber, oError.Message + " in: " + sStatement);
					}
				}
			}
		}

		/// <summary>
		/// Runs one T-SQL statement; a_oaParams holds the values of its @names (may be null).
		/// Throws SqliteException on an error.
		/// </summary>
		public CResultSet Execute(string a_sStatement, Dictionary<string, object> a_oaParams)
		{
			CResultSet oResult = new CResultSet();
			string sSql = CSqlTranslator.sTranslate(a_sStatement);
			if (sSql == null)
				return oResult;
			if (CTrace.bOn)
				CTrace.Write("sqlite: " + sSql);

			using (SqliteCommand oCommand = new SqliteCommand(sSql, m_oConnection))
			{
				if (a_oaParams != null)
				{
					foreach (KeyValuePair<string, object> oParam in a_oaParams)
					{
						if (Regex.IsMatch(sSql, Regex.Escape(oParam.Key) + @"(?![\w@#$])", RegexOptions.IgnoreCase))
							oCommand.Parameters.Add(new SqliteParameter(oParam.Key, oSqliteValue(oParam.Value)));
					}
				}

				if (!Regex.IsMatch(sSql, @"^\s*(SELECT|WITH|VALUES|PRAGMA)\b", RegexOptions.IgnoreCase))
				{
					int iCount = oCommand.ExecuteNonQuery();
					if (Regex.IsMatch(sSql, @"^\s*(INSERT|UPDATE|DELETE|REPLACE)\b", RegexOptions.IgnoreCase))
						oResult.lRowCount = iCount;
					return oResult;
				}

				using (SqliteDataReader oReader = oCommand.ExecuteReader())
				{
					int nFields = oReader.FieldCount;
					string[] saDeclared = new string[nFields];
					for (int i = 0; i < nFields; i++)
						saDeclared[i] = oReader.GetDataTypeName(i) ?? string.Empty;
					while (oReader.Read())
					{
						object[] aRow = new object[nFields];
						for (int i = 0; i < nFields; i++)
							aRow[i] = oValue(oReader, i);
						oResult.oaRows.Add(aRow);
					}
					oResult.aColumns = new CResultColumn[nFields];
					for (int i = 0; i < nFields; i++)
						oResult.aColumns[i] = oColumn(oReader.GetName(i), saDeclared[i], oResult.oaRows, i);
				}
				oResult.lRowCount = oResult.oaRows.Count;
			}
			return oResult;
		}

		// Mono.Data.Sqlite reads a value by the column's declared type; a stored value that does
		// not fit the declared type is read as it was stored.
		private static object oValue(SqliteDataReader a_oReader, int a_iField)
		{
			if (a_oReader.IsDBNull(a_iField))
				return DBNull.Value;
			try
			{
				return a_oReader.GetValue(a_iField);
			}
			catch (Exception)
			{
				return a_oReader.GetString(a_iField);
			}
		}

		// SQL Server's type for a column: from its declared type, else from the values it holds.
		private static CResultColumn oColumn(string a_sName, string a_sDeclared, List<object[]> a_oaRows, int a_iField)
		{
			string sType = Regex.Replace(a_sDeclared.ToLowerInvariant(), @"\(.*$", "").Trim();
			CResultColumn.EType eType;
			switch (sType)
			{
				case "int": case "integer": case "smallint": case "tinyint":
					eType = CResultColumn.EType.e_Int; break;
				case "bigint":
					eType = CResultColumn.EType.e_BigInt; break;
				case "float": case "real": case "double": case "decimal": case "numeric": case "money":
					eType = CResultColumn.EType.e_Float; break;
				case "bit": case "boolean":
					eType = CResultColumn.EType.e_Bit; break;
				case "datetime": case "smalldatetime": case "date": case "datetime2":
					eType = CResultColumn.EType.e_DateTime; break;
				case "image": case "varbinary": case "binary": case "blob":
					eType = CResultColumn.EType.e_VarBinary; break;
				case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext":
					eType = CResultColumn.EType.e_NVarChar; break;
				default:
					eType = eTypeOfValues(a_oaRows, a_iField); break;
			}

			// Values stored in another form than the declared type are turned into it here.
			foreach (object[] aRow in a_oaRows)
				aRow[a_iField] = oCoerce(aRow[a_iField], ref eType);

			CResultColumn oResult = new CResultColumn(a_sName, eType);
			foreach (object[] aRow in a_oaRows)
			{
				if (aRow[a_iField] is string && ((string)aRow[a_iField]).Length > 4000
					|| aRow[a_iField] is byte[] && ((byte[])aRow[a_iField]).Length > 8000)
					oResult.bMax = true;
			}
			return oResult;
		}

		private static CResultColumn.EType eTypeOfValues(List<object[]> a_oaRows, int a_iField)
		{
			CResultColumn.EType eType = CResultColumn.EType.e_NVarChar;
			bool bSeen = false;
			foreach (object[] aRow in a_oaRows)
			{
				object o = aRow[a_iField];
				if (o is DBNull)
					continue;
				CResultColumn.EType eValue;
				if (o is long || o is int || o is short || o is byte || o is bool)
				{
					long l = Convert.ToInt64(o);
					eValue = l >= int.MinValue && l <= int.MaxValue ? CResultColumn.EType.e_Int : CResultColumn.EType.e_BigInt;
				}
				else if (o is double || o is float || o is decimal)
					eValue = CResultColumn.EType.e_Float;
				else if (o is DateTime)
					eValue = CResultColumn.EType.e_DateTime;
				else if (o is byte[])
					eValue = CResultColumn.EType.e_VarBinary;
				else
					eValue = CResultColumn.EType.e_NVarChar;

				if (!bSeen)
					eType = eValue;
				else if (eType != eValue)
				{
					if (eType == CResultColumn.EType.e_Int && eValue == CResultColumn.EType.e_BigInt)
						eType = eValue;
					else if (eType == CResultColumn.EType.e_BigInt && eValue == CResultColumn.EType.e_Int)
						continue;
					else if ((eType == CResultColumn.EType.e_Int || eType == CResultColumn.EType.e_BigInt) && eValue == CResultColumn.EType.e_Float)
						eType = eValue;
					else if (eType == CResultColumn.EType.e_Float && (eValue == CResultColumn.EType.e_Int || eValue == CResultColumn.EType.e_BigInt))
						continue;
					else
						eType = CResultColumn.EType.e_NVarChar;
				}
				bSeen = true;
			}
			return eType;
		}

		private static object oCoerce(object a_oValue, ref CResultColumn.EType r_eType)
		{
			if (a_oValue is DBNull)
				return a_oValue;
			try
			{
				switch (r_eType)
				{
					case CResultColumn.EType.e_Int:
						long l = Convert.ToInt64(a_oValue, CultureInfo.InvariantCulture);
						if (l < int.MinValue || l > int.MaxValue)
							r_eType = CResultColumn.EType.e_BigInt;
						return l;
					case CResultColumn.EType.e_BigInt:
						return Convert.ToInt64(a_oValue, CultureInfo.InvariantCulture);
					case CResultColumn.EType.e_Float:
						return Convert.ToDouble(a_oValue, CultureInfo.InvariantCulture);
					case CResultColumn.EType.e_Bit:
						if (a_oValue is string)
							return ((string)a_oValue).Trim() != "0" && !((string)a_oValue).Trim().Equals("false", StringComparison.OrdinalIgnoreCase);
						return Convert.ToBoolean(a_oValue, CultureInfo.InvariantCulture);
					case CResultColumn.EType.e_DateTime:
						return a_oValue is DateTime ? a_oValue : DateTime.Parse(Convert.ToString(a_oValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
					case CResultColumn.EType.e_VarBinary:
						return a_oValue is byte[] ? a_oValue : System.Text.Encoding.UTF8.GetBytes(Convert.ToString(a_oValue, CultureInfo.InvariantCulture));
					default:
						if (a_oValue is DateTime)
							return CSqlTranslator.sDateTime((DateTime)a_oValue);
						if (a_oValue is byte[])
							return System.Text.Encoding.UTF8.GetString((byte[])a_oValue);
						return Convert.ToString(a_oValue, CultureInfo.InvariantCulture);
				}
			}
			catch (FormatException)
			{
				throw new CSqlError(245, "Conversion failed when converting the value '" + a_oValue + "' to data type " + r_eType.ToString().Substring(2).ToLowerInvariant() + ".");
			}
			catch (InvalidCastException)
			{
				throw new CSqlError(245, "Conversion failed when converting the value '" + a_oValue + "' to data type " + r_eType.ToString().Substring(2).ToLowerInvariant() + ".");
			}
		}

		// How a parameter value is kept in SQLite: bit as 0/1, datetime as sortable text.
		private static object oSqliteValue(object a_oValue)
		{
			if (a_oValue == null)
				return DBNull.Value;
			if (a_oValue is bool)
				return (bool)a_oValue ? 1L : 0L;
			if (a_oValue is DateTime)
				return CSqlTranslator.sDateTime((DateTime)a_oValue);
			if (a_oValue is decimal)
				return (double)(decimal)a_oValue;
			return a_oValue;
		}

		public void Dispose()
		{
			lock (m_oLock)
			{
				if (m_oConnection != null)
					m_oConnection.Close();
				m_oConnection = null;
			}
		}
	}
}
