using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace libSystem.Tests
{
	public class CExceptionsDrainTests : IDisposable
	{
		private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "libSystemTests_" + Guid.NewGuid().ToString("N"));

		public CExceptionsDrainTests()
		{
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			CExceptionsDrain.SetHandler(null);
			CExceptionsDrain.SetFlags(CExceptionsDrainFlags.LOG_NON_EXCEPTIONS | CExceptionsDrainFlags.LOG_EXCEPTIONS);
			Directory.Delete(m_sDir, true);
		}

		private class CRecordingHandler : CExceptionsHandler
		{
			public List<string> m_oLines = new List<string>();
			public bool m_bThrow = false;

			public override void OnException(Exception a_oException, string a_sLocation, string a_sComments)
			{
				m_oLines.Add("E|" + a_oException.Message + "|" + a_sLocation + "|" + a_sComments);
				if (m_bThrow)
					throw new InvalidOperationException("handler failed");
			}

			public override void NonExceptionLog(string a_sMessage, string a_sLocation, string a_sComments)
			{
				m_oLines.Add("L|" + a_sMessage + "|" + a_sLocation + "|" + a_sComments);
			}
		}

		[Fact]
		public void FileLogerWritesExceptionsAndMessagesAsCsvLines()
		{
			string sLog = Path.Combine(m_sDir, "log.csv");
			CExceptionsDrain.SetHandler(new CExceptionsFileLoger(sLog));

			CExceptionsDrain.OnException(new ArgumentException("bad arg"), "retry");
			CExceptionsDrain.NonExceptionLog("hello", "note");

			string[] saLines = ReadShared(sLog);
			Assert.Equal(2, saLines.Length);
			CCSVFileParser oParser = new CCSVFileParser();
			Assert.True(oParser.bParse("date,type,message,comments\n" + string.Join("\n", saLines)));
			Assert.Equal("System.ArgumentException", oParser.sField(0, "type"));
			Assert.Equal("bad arg", oParser.sField(0, "message"));
			Assert.StartsWith("(CExceptionsDrainTests::FileLogerWritesExceptionsAndMessagesAsCsvLines) retry,", oParser.sField(0, "comments"));
			Assert.Equal("hello", oParser.sField(1, "type"));
			Assert.Equal("(CExceptionsDrainTests::FileLogerWritesExceptionsAndMessagesAsCsvLines) note", oParser.sField(1, "message"));
		}

		[Fact]
		public void ChainForwardsToEveryHandlerInOrder()
		{
			CRecordingHandler oFirst = new CRecordingHandler();
			CRecordingHandler oSecond = new CRecordingHandler();
			CExceptionsDrain.SetHandler(new CExceptionsHandlersChain(oFirst, oSecond));

			CExceptionsDrain.OnException(new Exception("boom"));
			CExceptionsDrain.NonExceptionLog("msg", "c");

			string sWhere = "CExceptionsDrainTests::ChainForwardsToEveryHandlerInOrder";
			string[] saExpected = { "E|boom|" + sWhere + "|", "L|msg|" + sWhere + "|c" };
			Assert.Equal(saExpected, oFirst.m_oLines);
			Assert.Equal(saExpected, oSecond.m_oLines);
		}

		[Fact]
		public void ChainStopsAtAThrowingHandler()
		{
			CRecordingHandler oFirst = new CRecordingHandler { m_bThrow = true };
			CRecordingHandler oSecond = new CRecordingHandler();
			CExceptionsHandlersChain oChain = new CExceptionsHandlersChain(oFirst, oSecond);

			Assert.Throws<InvalidOperationException>(() => oChain.OnException(new Exception("x"), "here", ""));
			Assert.Single(oFirst.m_oLines);
			Assert.Empty(oSecond.m_oLines);

			// Through the drain the throw reaches the caller, and the next message still goes on.
			CExceptionsDrain.SetHandler(oChain);
			Assert.Throws<InvalidOperationException>(() => CExceptionsDrain.OnException(new Exception("y")));
			oFirst.m_bThrow = false;
			CExceptionsDrain.NonExceptionLog("after");
			Assert.Equal(3, oFirst.m_oLines.Count);
		}

		[Fact]
		public void ChainRejectsANullHandler()
		{
			Assert.Throws<Exception>(() => new CExceptionsHandlersChain().AddHandler(null));
		}

		[Theory]
		[InlineData(CExceptionsDrainFlags.LOG_EXCEPTIONS, "E|e")]
		[InlineData(CExceptionsDrainFlags.LOG_NON_EXCEPTIONS, "L|m")]
		public void FlagsChooseWhatIsPassedOn(int iFlags, string sExpectedStart)
		{
			CRecordingHandler oHandler = new CRecordingHandler();
			CExceptionsDrain.SetHandler(oHandler);
			CExceptionsDrain.SetFlags(iFlags);

			CExceptionsDrain.OnException(new Exception("e"));
			CExceptionsDrain.NonExceptionLog("m");

			Assert.Single(oHandler.m_oLines);
			Assert.StartsWith(sExpectedStart + "|", oHandler.m_oLines[0]);
		}

		[Fact]
		public void ExceptionRaisedWhileHandlingIsNotReportedAgain()
		{
			CReentrantHandler oHandler = new CReentrantHandler();
			CExceptionsDrain.SetHandler(oHandler);

			CExceptionsDrain.OnException(new Exception("outer"));
			CExceptionsDrain.OnException(new Exception("next"));

			Assert.Equal(new[] { "outer", "next" }, oHandler.m_oMessages);
		}

		private class CReentrantHandler : CExceptionsHandler
		{
			public List<string> m_oMessages = new List<string>();

			public override void OnException(Exception a_oException, string a_sLocation, string a_sComments)
			{
				m_oMessages.Add(a_oException.Message);
				CExceptionsDrain.OnException(new Exception("inner"));
			}

			public override void NonExceptionLog(string a_sMessage, string a_sLocation, string a_sComments)
			{
			}
		}

		[Fact]
		public void FileLogerArchivesTheLogWhenTheLineLimitIsReached()
		{
			string sLog = Path.Combine(m_sDir, "small.csv");
			CLogger oLogger = new CLogger(sLog, CLogger.ELogMode.e_LogOnly, CLogger.ELimitType.e_Lines, 2);

			oLogger.AddLogLine("a", "1");
			oLogger.AddLogLine("b", "2");
			oLogger.AddLogLine("c", "3");
			oLogger.Close();

			Assert.Equal(2, File.ReadAllLines(Path.Combine(m_sDir, "archive_1_small.csv")).Length);
			string[] saLines = File.ReadAllLines(sLog);
			Assert.Single(saLines);
			Assert.Contains("\"c\",\"3\"", saLines[0]);
		}

		private static string[] ReadShared(string a_sFile)
		{
			using (FileStream oStream = new FileStream(a_sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (StreamReader oReader = new StreamReader(oStream))
				return oReader.ReadToEnd().TrimEnd('\r', '\n').Split('\n');
		}
	}
}
