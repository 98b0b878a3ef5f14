// Stands in for SQL Server's side of the TDS token stream (MS-TDS 2.2.7): the tokens a server
// sends back in a tabular-result message (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR, ...).
using System;
using System.IO;
using System.Text;

namespace SqlServer
{
	public class CTdsWriter
	{
		public const byte TOKEN_DONE = 0xFD;
		public const byte TOKEN_DONEPROC = 0xFE;
		public const byte TOKEN_DONEINPROC = 0xFF;

		public const ushort DONE_FINAL = 0x00;
		public const ushort DONE_MORE = 0x01;
		public const ushort DONE_ERROR = 0x02;
		public const ushort DONE_COUNT = 0x10;
		public const ushort DONE_ATTN = 0x20;

		// SQL_Latin1_General_CP1_CI_AS
		public static readonly byte[] COLLATION = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		private static readonly DateTime m_dtBase = new DateTime(1900, 1, 1);

		private MemoryStream m_oBuffer = new MemoryStream();

		public byte[] aToArray()
		{
			return m_oBuffer.ToArray();
		}

		public int iLength
		{
			get { return (int)m_oBuffer.Length; }
		}

		public void Byte(byte b)
		{
			m_oBuffer.WriteByte(b);
		}

		public void Bytes(byte[] a)
		{
			m_oBuffer.Write(a, 0, a.Length);
		}

		public void UShort(int i)
		{
			Byte((byte)i);
			Byte((byte)(i >> 8));
		}

		public void Int(int i)
		{
			Bytes(BitConverter.GetBytes(i));
		}

		public void Long(long l)
		{
			Bytes(BitConverter.GetBytes(l));
		}

		public void BVarChar(string s)
		{
			s = s ?? string.Empty;
			Byte((byte)s.Length);
			Bytes(Encoding.Unicode.GetBytes(s));
		}

		public void UsVarChar(string s)
		{
			s = s ?? string.Empty;
			UShort(s.Length);
			Bytes(Encoding.Unicode.GetBytes(s));
		}

		// A token whose body is preceded by its USHORT length.
		private void LengthToken(byte bToken, CTdsWriter oBody)
		{
			Byte(bToken);
			UShort(oBody.iLength);
			Bytes(oBody.aToArray());
		}

		public void EnvChange(byte bType, string sNew, string sOld)
		{
			CTdsWriter oBody = new CTdsWriter();
			oBody.Byte(bType);
			oBody.BVarChar(sNew);
			oBody.BVarChar(sOld);
			LengthToken(0xE3, oBody);
		}

		public void EnvChangeCollation()
		{
			CTdsWriter oBody = new CTdsWriter();
			oBody.Byte(7);
			oBody.Byte((byte)COLLATION.Length);
			oBody.Bytes(COLLATION);
			oBody.Byte(0);
			LengthToken(0xE3, oBody);
		}

		public void LoginAck(uint uTdsVersion)
		{
			CTdsWriter oBody = new CTdsWriter();
			oBody.Byte(1);
			oBody.Byte((byte)(uTdsVersion >> 24));
			oBody.Byte((byte)(uTdsVersion >> 16));
			oBody.Byte((byte)(uTdsVersion >> 8));
			oBody.Byte((byte)uTdsVersion);
			oBody.BVarChar("Microsoft SQL Server");
			oBody.Byte(11);
			oBody.Byte(0);
			oBody.Byte(0);
			oBody.Byte(0);
			LengthToken(0xAD, oBody);
		}

		public void Error(int iNumber, byte bClass, string sMessage)
		{
			CTdsWriter oBody = new CTdsWriter();
			oBody.Int(iNumber);
			oBody.Byte(1);
			oBody.Byte(bClass);
			oBody.UsVarChar(sMessage);
			oBody.BVarChar("127.0.0.1");
			oBody.BVarChar(string.Empty);
			oBody.Int(1);
			LengthToken(0xAA, oBody);
		}

		// CurCmd of a DONE token: SqlClient takes the count as rows affected unless it is SELECT's.
		public const ushort CMD_SELECT = 0xC1;
		public const ushort CMD_INSERT = 0xC3;
		public const ushort CMD_DELETE = 0xC4;
		public const ushort CMD_UPDATE = 0xC5;
		public const ushort CMD_OTHER = 0xC6;

		public void Done(byte bToken, ushort uStatus, long lCount)
		{
			Done(bToken, uStatus, CMD_OTHER, lCount);
		}

		public void Done(byte bToken, ushort uStatus, ushort uCurCmd, long lCount)
		{
			Byte(bToken);
			UShort(uStatus);
			UShort(uCurCmd);
			Long(lCount);
		}

		public void ReturnStatus(int iStatus)
		{
			Byte(0x79);
			Int(iStatus);
		}

		public void ColMetadata(CResultSet oResult)
		{
			Byte(0x81);
			UShort(oResult.aColumns.Length);
			foreach (CResultColumn oColumn in oResult.aColumns)
			{
				Int(0);
				UShort(0x0001);
				switch (oColumn.eType)
				{
					case CResultColumn.EType.e_Int:
						Byte(0x26); Byte(4); break;
					case CResultColumn.EType.e_BigInt:
						Byte(0x26); Byte(8); break;
					case CResultColumn.EType.e_Float:
						Byte(0x6D); Byte(8); break;
					case CResultColumn.EType.e_Bit:
						Byte(0x68); Byte(1); break;
					case CResultColumn.EType.e_DateTime:
						Byte(0x6F); Byte(8); break;
					case CResultColumn.EType.e_NVarChar:
						Byte(0xE7);
						UShort(oColumn.bMax ? 0xFFFF : 8000);
						Bytes(COLLATION);
						break;
					case CResultColumn.EType.e_VarBinary:
						Byte(0xA5);
						UShort(oColumn.bMax ? 0xFFFF : 8000);
						break;
				}
				BVarChar(oColumn.sName);
			}
		}

		public void Row(CResultSet oResult, object[] aValues)
		{
			Byte(0xD1);
			for (int i = 0; i < aValues.Length; i++)
			{
				CResultColumn oColumn = oResult.aColumns[i];
				object oValue = aValues[i];
				bool bNull = oValue == null || oValue is DBNull;
				switch (oColumn.eType)
				{
					case CResultColumn.EType.e_Int:
						if (bNull) { Byte(0); break; }
						Byte(4); Int(Convert.ToInt32(oValue)); break;
					case CResultColumn.EType.e_BigInt:
						if (bNull) { Byte(0); break; }
						Byte(8); Long(Convert.ToInt64(oValue)); break;
					case CResultColumn.EType.e_Float:
						if (bNull) { Byte(0); break; }
						Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(oValue))); break;
					case CResultColumn.EType.e_Bit:
						if (bNull) { Byte(0); break; }
						Byte(1); Byte((byte)(Convert.ToBoolean(oValue) ? 1 : 0)); break;
					case CResultColumn.EType.e_DateTime:
						if (bNull) { Byte(0); break; }
						Byte(8); DateTimeValue((DateTime)oValue); break;
					case CResultColumn.EType.e_NVarChar:
						VarValue(oColumn.bMax, bNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(oValue)));
						break;
					case CResultColumn.EType.e_VarBinary:
						VarValue(oColumn.bMax, bNull ? null : (byte[])oValue);
						break;
				}
			}
		}

		private void DateTimeValue(DateTime dt)
		{
			int iDays = (dt.Date - m_dtBase).Days;
			long lTicks = (long)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
			if (lTicks >= 300L * 86400)
				lTicks = 300L * 86400 - 1;
			Int(iDays);
			Int((int)lTicks);
		}

		// USHORT-length data, or PLP chunks (one chunk then the terminator) for a (max) column.
		private void VarValue(bool bMax, byte[] aData)
		{
			if (!bMax)
			{
				if (aData == null) { UShort(0xFFFF); return; }
				UShort(aData.Length);
				Bytes(aData);
				return;
			}
			if (aData == null) { Long(-1); return; }
			Long(aData.Length);
			if (aData.Length > 0)
			{
				Int(aData.Length);
				Bytes(aData);
			}
			Int(0);
		}
	}
}
