// Stands in for one client connection to SQL Server: TDS packets in and out (MS-TDS 2.2.3),
// PRELOGIN (no encryption), LOGIN7, SQL batches and RPC calls to sp_executesql, and attention.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServer
{
	public class CTdsSession
	{
		private const byte PACKET_SQLBATCH = 1;
		private const byte PACKET_RPC = 3;
		private const byte PACKET_REPLY = 4;
		private const byte PACKET_ATTENTION = 6;
		private const byte PACKET_TRANSACTION = 14;
		private const byte PACKET_LOGIN7 = 16;
		private const byte PACKET_PRELOGIN = 18;

		private const int RPC_PROCID_EXECUTESQL = 10;

		private TcpClient m_oClient = null;
		private NetworkStream m_oStream = null;
		private CSqliteEngine m_oEngine = null;
		private int m_iPacketSize = 4096;
		private uint m_uTdsVersion = 0x74000004;

		public CTdsSession(TcpClient a_oClient, CSqliteEngine a_oEngine)
		{
			m_oClient = a_oClient;
			m_oEngine = a_oEngine;
		}

		public void Close()
		{
			try { m_oClient.Close(); }
			catch (Exception) { }
		}

		/// <summary>
		/// Serves the connection until the client closes it.
		/// </summary>
		public void Run()
		{
			try
			{
				m_oClient.NoDelay = true;
				m_oStream = m_oClient.GetStream();
				while (true)
				{
					byte bType;
					byte[] aMessage = aReadMessage(out bType);
					if (aMessage == null)
						break;
					CTrace.Write("message type " + bType + ", " + aMessage.Length + " bytes");
					switch (bType)
					{
						case PACKET_PRELOGIN: PreLogin(); break;
						case PACKET_LOGIN7: Login(aMessage); break;
						case PACKET_SQLBATCH: SqlBatch(aMessage); break;
						case PACKET_RPC: Rpc(aMessage); break;
						case PACKET_ATTENTION: Attention(); break;
						case PACKET_TRANSACTION: Unsupported("Transactions are not supported by this stand-in."); break;
						default: Unsupported("TDS message type " + bType + " is not supported by this stand-in."); break;
					}
				}
			}
			catch (IOException) { }
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			catch (Exception x)
			{
				Console.Error.WriteLine("[SqlServer] session failed: " + x);
			}
			finally
			{
				Close();
			}
		}

		// The payload of one message (its packets up to the one marked end-of-message); null once
		// the client has gone.
		private byte[] aReadMessage(out byte r_bType)
		{
			r_bType = 0;
			MemoryStream oMessage = new MemoryStream();
			byte[] aHeader = new byte[8];
			while (true)
			{
				if (!bReadFully(aHeader, 8))
					return null;
				r_bType = aHeader[0];
				int iLength = (aHeader[2] << 8) | aHeader[3];
				byte[] aPayload = new byte[Math.Max(0, iLength - 8)];
				if (!bReadFully(aPayload, aPayload.Length))
					return null;
				oMessage.Write(aPayload, 0, aPayload.Length);
				if ((aHeader[1] & 0x01) != 0)
					return oMessage.ToArray();
			}
		}

		private bool bReadFully(byte[] a_aBuffer, int a_iCount)
		{
			int iRead = 0;
			while (iRead < a_iCount)
			{
				int n = m_oStream.Read(a_aBuffer, iRead, a_iCount - iRead);
				if (n <= 0)
					return false;
				iRead += n;
			}
			return true;
		}

		// A reply message, cut into packets of the negotiated size.
		private void Send(byte[] a_aPayload)
		{
			int iChunk = m_iPacketSize - 8;
			int iOffset = 0;
			byte bPacketId = 1;
			do
			{
				int iCount = Math.Min(iChunk, a_aPayload.Length - iOffset);
				bool bLast = iOffset + iCount >= a_aPayload.Length;
				byte[] aPacket = new byte[iCount + 8];
				aPacket[0] = PACKET_REPLY;
				aPacket[1] = (byte)(bLast ? 0x01 : 0x00);
				aPacket[2] = (byte)((iCount + 8) >> 8);
				aPacket[3] = (byte)(iCount + 8);
				aPacket[6] = bPacketId++;
				Array.Copy(a_aPayload, iOffset, aPacket, 8, iCount);
				m_oStream.Write(aPacket, 0, aPacket.Length);
				iOffset += iCount;
			}
			while (iOffset < a_aPayload.Length);
			m_oStream.Flush();
		}

		// PRELOGIN answer: version 11.0, encryption not supported, no MARS.
		private void PreLogin()
		{
			byte[][] aaOptions =
			{
				new byte[] { 11, 0, 0, 0, 0, 0 },	// VERSION
				new byte[] { 2 },					// ENCRYPTION: ENCRYPT_NOT_SUP
				new byte[] { 0 },					// INSTOPT
				new byte[] { },						// THREADID
				new byte[] { 0 },					// MARS
			};
			CTdsWriter oWriter = new CTdsWriter();
			int iOffset = aaOptions.Length * 5 + 1;
			for (int i = 0; i < aaOptions.Length; i++)
			{
				oWriter.Byte((byte)i);
				oWriter.Byte((byte)(iOffset >> 8));
				oWriter.Byte((byte)iOffset);
				oWriter.Byte((byte)(aaOptions[i].Length >> 8));
				oWriter.Byte((byte)aaOptions[i].Length);
				iOffset += aaOptions[i].Length;
			}
			oWriter.Byte(0xFF);
			foreach (byte[] aOption in aaOptions)
				oWriter.Bytes(aOption);
			Send(oWriter.aToArray());
		}

		// LOGIN7: any user and password are accepted; the TDS version asked for is acknowledged.
		private void Login(byte[] a_aMessage)
		{
			CTdsReader oReader = new CTdsReader(a_aMessage);
			oReader.iPos = 4;
			uint uVersion = (uint)oReader.Int();
			int iPacketSize = oReader.Int();
			string sUser = oReader.LoginString(40);
			string sDatabase = oReader.LoginString(68);
			CTrace.Write("login: TDS 0x" + uVersion.ToString("X8") + ", packet size " + iPacketSize + ", user '" + sUser + "', database '" + sDatabase + "'");

			if (uVersion == 0x72090002 || uVersion == 0x730A0003 || uVersion == 0x730B0003 || uVersion == 0x74000004)
				m_uTdsVersion = uVersion;
			if (string.IsNullOrEmpty(sDatabase))
				sDatabase = "master";

			CTdsWriter oWriter = new CTdsWriter();
			oWriter.EnvChange(1, sDatabase, "master");
			oWriter.EnvChangeCollation();
			oWriter.EnvChange(2, "us_english", string.Empty);
			oWriter.LoginAck(m_uTdsVersion);
			if (iPacketSize >= 512 && iPacketSize <= 32767)
				oWriter.EnvChange(4, iPacketSize.ToString(), m_iPacketSize.ToString());
			oWriter.Done(CTdsWriter.TOKEN_DONE, CTdsWriter.DONE_FINAL, 0);
			Send(oWriter.aToArray());
			if (iPacketSize >= 512 && iPacketSize <= 32767)
				m_iPacketSize = iPacketSize;
		}

		private void SqlBatch(byte[] a_aMessage)
		{
			CTdsReader oReader = new CTdsReader(a_aMessage);
			oReader.SkipAllHeaders();
			string sBatch = Encoding.Unicode.GetString(a_aMessage, oReader.iPos, a_aMessage.Length - oReader.iPos);
			CTrace.Write("batch: " + sBatch);
			CTdsWriter oWriter = new CTdsWriter();
			RunStatements(oWriter, sBatch, null, CTdsWriter.TOKEN_DONE);
			Send(oWriter.aToArray());
		}

		// An RPC call; only sp_executesql (statement, declarations, @values) is served.
		private void Rpc(byte[] a_aMessage)
		{
			CTdsWriter oWriter = new CTdsWriter();
			try
			{
				CTdsReader oReader = new CTdsReader(a_aMessage);
				oReader.SkipAllHeaders();
				int iNameLength = oReader.UShort();
				string sProc;
				if (iNameLength == 0xFFFF)
				{
					int iProcId = oReader.UShort();
					sProc = iProcId == RPC_PROCID_EXECUTESQL ? "sp_executesql" : "#" + iProcId;
				}
				else
					sProc = oReader.Unicode(iNameLength);
				oReader.UShort();
				if (!sProc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
					throw new CSqlError(2812, "Could not find stored procedure '" + sProc + "'.");

				List<object> oaPositional = new List<object>();
				Dictionary<string, object> oaParams = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				while (!oReader.bAtEnd)
				{
					// a batch of further RPC calls is not something the code sends
					if (a_aMessage[oReader.iPos] == 0x80 || a_aMessage[oReader.iPos] == 0xFF)
						break;
					string sName = oReader.BVarChar();
					oReader.Byte();
					object oValue = oReader.TypedValue();
					if (oaPositional.Count < 2 && (sName.Length == 0 || sName.Equals("@stmt", StringComparison.OrdinalIgnoreCase) || sName.Equals("@params", StringComparison.OrdinalIgnoreCase)))
						oaPositional.Add(oValue);
					else
						oaParams[sName.StartsWith("@") ? sName : "@" + sName] = oValue;
				}
				string sStatement = oaPositional.Count > 0 ? oaPositional[0] as string : null;
				if (sStatement == null)
					throw new CSqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
				if (CTrace.bOn)
				{
					CTrace.Write("rpc: " + sStatement);
					foreach (KeyValuePair<string, object> oParam in oaParams)
						CTrace.Write("  " + oParam.Key + " = " + (oParam.Value ?? "NULL") + " (" + (oParam.Value == null ? "null" : oParam.Value.GetType().Name) + ")");
				}
				bool bOk = RunStatements(oWriter, sStatement, oaParams, CTdsWriter.TOKEN_DONEINPROC);
				oWriter.ReturnStatus(bOk ? 0 : -6);
				oWriter.Done(CTdsWriter.TOKEN_DONEPROC, bOk ? CTdsWriter.DONE_FINAL : CTdsWriter.DONE_ERROR, 0);
			}
			catch (CSqlError x)
			{
				oWriter = new CTdsWriter();
				oWriter.Error(x.iNumber, 16, x.Message);
				oWriter.Done(CTdsWriter.TOKEN_DONEPROC, CTdsWriter.DONE_ERROR, 0);
			}
			Send(oWriter.aToArray());
		}

		// Runs a batch's statements in order, writing each one's result and DONE token; stops at the
		// first error, written as an ERROR token. Returns false on an error.
		private bool RunStatements(CTdsWriter a_oWriter, string a_sBatch, Dictionary<string, object> a_oaParams, byte a_bDoneToken)
		{
			bool bOk = true;
			lock (m_oEngine.oLock)
			{
				List<string> saStatements = CSqlTranslator.saSplit(a_sBatch);
				for (int i = 0; i < saStatements.Count; i++)
				{
					ushort uMore = a_bDoneToken == CTdsWriter.TOKEN_DONE && i == saStatements.Count - 1 ? CTdsWriter.DONE_FINAL : CTdsWriter.DONE_MORE;
					CResultSet oResult;
					try
					{
						oResult = m_oEngine.Execute(saStatements[i], a_oaParams);
					}
					catch (Exception x)
					{
						CSqlError oError = CSqlError.oFrom(x);
						CTrace.Write("error " + oError.iNumber + ": " + oError.Message);
						a_oWriter.Error(oError.iNumber, 16, oError.Message);
						a_oWriter.Done(a_bDoneToken, (ushort)(CTdsWriter.DONE_ERROR | (a_bDoneToken == CTdsWriter.TOKEN_DONE ? CTdsWriter.DONE_FINAL : CTdsWriter.DONE_MORE)), 0);
						bOk = false;
						break;
					}
					if (oResult.bHasColumns)
					{
						a_oWriter.ColMetadata(oResult);
						foreach (object[] aRow in oResult.oaRows)
							a_oWriter.Row(oResult, aRow);
					}
					ushort uCount = oResult.lRowCount >= 0 ? CTdsWriter.DONE_COUNT : (ushort)0;
					a_oWriter.Done(a_bDoneToken, (ushort)(uMore | uCount), uCurCmd(saStatements[i], oResult), Math.Max(0, oResult.lRowCount));
				}
				if (saStatements.Count == 0 && a_bDoneToken == CTdsWriter.TOKEN_DONE)
					a_oWriter.Done(CTdsWriter.TOKEN_DONE, CTdsWriter.DONE_FINAL, 0);
			}
			return bOk;
		}

		private static ushort uCurCmd(string a_sStatement, CResultSet a_oResult)
		{
			if (a_oResult.bHasColumns)
				return CTdsWriter.CMD_SELECT;
			string sVerb = a_sStatement.TrimStart().Split(new[] { ' ', '\t', '\r', '\n', '(' }, 2)[0].ToUpperInvariant();
			switch (sVerb)
			{
				case "INSERT": return CTdsWriter.CMD_INSERT;
				case "DELETE": return CTdsWriter.CMD_DELETE;
				case "UPDATE": return CTdsWriter.CMD_UPDATE;
				default: return CTdsWriter.CMD_OTHER;
			}
		}

		// The client gave up on a request: all of the reply was already sent, so only the
		// acknowledgement is left.
		private void Attention()
		{
			CTdsWriter oWriter = new CTdsWriter();
			oWriter.Done(CTdsWriter.TOKEN_DONE, CTdsWriter.DONE_ATTN, 0);
			Send(oWriter.aToArray());
		}

		private void Unsupported(string a_sMessage)
		{
			CTdsWriter oWriter = new CTdsWriter();
			oWriter.Error(40000, 16, a_sMessage);
			oWriter.Done(CTdsWriter.TOKEN_DONE, CTdsWriter.DONE_ERROR, 0);
			Send(oWriter.aToArray());
		}
	}
}
