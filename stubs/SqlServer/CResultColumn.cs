// Stands in for a column of a SQL Server result set: its name and the SQL Server type it is sent as.
using System;

namespace SqlServer
{
	public class CResultColumn
	{
		public enum EType
		{
			e_Int,
			e_BigInt,
			e_Float,
			e_Bit,
			e_DateTime,
			e_NVarChar,
			e_VarBinary
		}

		public string sName = string.Empty;
		public EType eType = EType.e_NVarChar;
		// nvarchar(max) / varbinary(max), sent as PLP when a value is over 8000 bytes
		public bool bMax = false;

		public CResultColumn(string a_sName, EType a_eType)
		{
			sName = a_sName;
			eType = a_eType;
		}
	}
}
