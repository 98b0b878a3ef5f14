// Stands in for SQL Server's reading of a client's TDS request (MS-TDS 2.2.6): the fields of LOGIN7,
// SQLBatch and RPC messages, and the typed parameter values (TYPE_INFO + data) of an RPC call.
using System;
using System.Text;

namespace SqlServer
{
	public class CTdsReader
	{
		private static readonly DateTime m_dtBase = new DateTime(1900, 1, 1);

		private byte[] m_aData = null;
		private int m_iPos = 0;

		public CTdsReader(byte[] a_aData)
		{
			m_aData = a_aData;
		}

		public int iPos
		{
			get { return m_iPos; }
			set { m_iPos = value; }
		}

		public bool bAtEnd
		{
			get { return m_iPos >= m_aData.Length; }
		}

		public byte Byte()
		{
			return m_aData[m_iPos++];
		}

		public byte[] Bytes(int a_iCount)
		{
			byte[] a = new byte[a_iCount];
			Array.Copy(m_aData, m_iPos, a, 0, a_iCount);
			m_iPos += a_iCount;
			return a;
		}

		public int UShort()
		{
			int i = m_aData[m_iPos] | (m_aData[m_iPos + 1] << 8);
			m_iPos += 2;
			return i;
		}

		public int Int()
		{
			int i = BitConverter.ToInt32(m_aData, m_iPos);
			m_iPos += 4;
			return i;
		}

		public long Long()
		{
			long l = BitConverter.ToInt64(m_aData, m_iPos);
			m_iPos += 8;
			return l;
		}

		public string Unicode(int a_iChars)
		{
			string s = Encoding.Unicode.GetString(m_aData, m_iPos, a_iChars * 2);
			m_iPos += a_iChars * 2;
			return s;
		}

		public string BVarChar()
		{
			return Unicode(Byte());
		}

		/// <summary>
		/// A string of a LOGIN7 message given by its offset/length pair at a_iOffsetField.
		/// </summary>
		public string LoginString(int a_iOffsetField)
		{
			int iOffset = m_aData[a_iOffsetField] | (m_aData[a_iOffsetField + 1] << 8);
			int iChars = m_aData[a_iOffsetField + 2] | (m_aData[a_iOffsetField + 3] << 8);
			if (iChars == 0 || iOffset + iChars * 2 > m_aData.Length)
				return string.Empty;
			return Encoding.Unicode.GetString(m_aData, iOffset, iChars * 2);
		}

		/// <summary>
		/// Skips ALL_HEADERS (TDS 7.2+), present at the start of SQLBatch and RPC messages.
		/// </summary>
		public void SkipAllHeaders()
		{
			int iTotal = BitConverter.ToInt32(m_aData, m_iPos);
			if (iTotal >= 4 && iTotal <= m_aData.Length - m_iPos)
				m_iPos += iTotal;
		}

		/// <summary>
		/// One parameter value of an RPC call: its TYPE_INFO then its data; null for NULL.
		/// </summary>
		public object TypedValue()
		{
			byte bType = Byte();
			switch (bType)
			{
				// fixed-length types
				case 0x1F: return null;
				case 0x30: return (long)Byte();
				case 0x32: return Byte() != 0;
				case 0x34: return (long)(short)UShort();
				case 0x38: return (long)Int();
				case 0x7F: return Long();
				case 0x3B: return (double)BitConverter.ToSingle(Bytes(4), 0);
				case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
				case 0x3D: return DateTimeValue(8);
				case 0x3A: return DateTimeValue(4);
				case 0x3C: return MoneyValue(8);
				case 0x7A: return MoneyValue(4);

				// BYTELEN types: max length, then the value's length
				case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
				{
					Byte();
					int iLength = Byte();
					if (iLength == 0)
						return null;
					switch (bType)
					{
						case 0x26:
							if (iLength == 1) return (long)Byte();
							if (iLength == 2) return (long)(short)UShort();
							if (iLength == 4) return (long)Int();
							return Long();
						case 0x68: return Byte() != 0;
						case 0x6D: return iLength == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
						case 0x6F: return DateTimeValue(iLength);
						case 0x6E: return MoneyValue(iLength);
						default: return new Guid(Bytes(16)).ToString();
					}
				}

				// decimal / numeric
				case 0x6A: case 0x6C:
				{
					Byte();
					Byte();
					int iScale = Byte();
					int iLength = Byte();
					if (iLength == 0)
						return null;
					bool bPositive = Byte() == 1;
					byte[] aMagnitude = Bytes(iLength - 1);
					decimal dValue = 0;
					for (int i = aMagnitude.Length - 1; i >= 0; i--)
						dValue = dValue * 256 + aMagnitude[i];
					for (int i = 0; i < iScale; i++)
						dValue /= 10;
					return (double)(bPositive ? dValue : -dValue);
				}

				// date (7.3+)
				case 0x28:
				{
					int iLength = Byte();
					if (iLength == 0)
						return null;
					byte[] a = Bytes(3);
					return new DateTime(1, 1, 1).AddDays(a[0] | (a[1] << 8) | (a[2] << 16));
				}

				// datetime2 (7.3+): scale, then time in 10^-scale s units, then date
				case 0x2A:
				{
					int iScale = Byte();
					int iLength = Byte();
					if (iLength == 0)
						return null;
					byte[] a = Bytes(iLength);
					long lTime = 0;
					for (int i = iLength - 4; i >= 0; i--)
						lTime = (lTime << 8) | a[i];
					for (int i = iScale; i < 7; i++)
						lTime *= 10;
					int iDays = a[iLength - 3] | (a[iLength - 2] << 8) | (a[iLength - 1] << 16);
					return new DateTime(1, 1, 1).AddDays(iDays).AddTicks(lTime);
				}

				// USHORTLEN types: character (with collation) and binary
				case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
				{
					int iMax = UShort();
					bool bText = bType == 0xE7 || bType == 0xEF || bType == 0xA7 || bType == 0xAF;
					if (bText)
						Bytes(5);
					byte[] aData;
					if (iMax == 0xFFFF)
						aData = PlpValue();
					else
					{
						int iLength = UShort();
						aData = iLength == 0xFFFF ? null : Bytes(iLength);
					}
					return oDecode(bType, aData);
				}

				// LONGLEN types: ntext, text, image
				case 0x63: case 0x23: case 0x22:
				{
					Int();
					if (bType != 0x22)
						Bytes(5);
					int iLength = Int();
					return oDecode(bType, iLength < 0 ? null : Bytes(iLength));
				}

				default:
					throw new CSqlError(8016, "The parameter type 0x" + bType.ToString("X2") + " is not supported by this stand-in.");
			}
		}

		private static object oDecode(byte a_bType, byte[] a_aData)
		{
			if (a_aData == null)
				return null;
			switch (a_bType)
			{
				case 0xE7: case 0xEF: case 0x63:
					return Encoding.Unicode.GetString(a_aData);
				case 0xA7: case 0xAF: case 0x23:
				{
					// single-byte code page (Latin-1 for the default collation)
					char[] ac = new char[a_aData.Length];
					for (int i = 0; i < a_aData.Length; i++)
						ac[i] = (char)a_aData[i];
					return new string(ac);
				}
				default:
					return a_aData;
			}
		}

		private byte[] PlpValue()
		{
			long lTotal = Long();
			if (lTotal == -1)
				return null;
			System.IO.MemoryStream oData = new System.IO.MemoryStream();
			while (true)
			{
				int iChunk = Int();
				if (iChunk == 0)
					break;
				oData.Write(m_aData, m_iPos, iChunk);
				m_iPos += iChunk;
			}
			return oData.ToArray();
		}

		private DateTime DateTimeValue(int a_iLength)
		{
			if (a_iLength == 4)
			{
				int iDays = UShort();
				int iMinutes = UShort();
				return m_dtBase.AddDays(iDays).AddMinutes(iMinutes);
			}
			int iDays8 = Int();
			uint uTicks = (uint)Int();
			return m_dtBase.AddDays(iDays8).AddTicks((long)Math.Round(uTicks * (TimeSpan.TicksPerSecond / 300.0)));
		}

		private double MoneyValue(int a_iLength)
		{
			if (a_iLength == 4)
				return Int() / 10000.0;
			long lHigh = (uint)Int();
			long lLow = (uint)Int();
			return ((lHigh << 32) | lLow) / 10000.0;
		}
	}
}
