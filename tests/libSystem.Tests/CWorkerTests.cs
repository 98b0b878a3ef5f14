using System;
using System.Threading;
using Xunit;

namespace libSystem.Tests
{
	public class CWorkerTests : IDisposable
	{
		public void Dispose()
		{
			CExceptionsDrain.SetHandler(null);
		}

		private class CTestWorker : CWorker
		{
			public int m_iThreadId = -1;
			public ApartmentState m_eApartment = ApartmentState.Unknown;
			public ManualResetEvent m_oStarted = new ManualResetEvent(false);
			public ManualResetEvent m_oGo = new ManualResetEvent(true);
			public ManualResetEvent m_oDone = new ManualResetEvent(false);
			public bool m_bThrow = false;

			protected override void Start()
			{
				m_iThreadId = Thread.CurrentThread.ManagedThreadId;
				m_eApartment = Thread.CurrentThread.GetApartmentState();
				m_oStarted.Set();
				m_oGo.WaitOne();
				m_oDone.Set();
				if (m_bThrow)
					throw new InvalidOperationException("worker failed");
			}
		}

		private class CCountingHandler : CExceptionsHandler
		{
			public int m_iExceptions = 0;
			public ManualResetEvent m_oReported = new ManualResetEvent(false);
			public override void OnException(Exception a_oException, string a_sLocation, string a_sComments) { m_iExceptions++; m_oReported.Set(); }
			public override void NonExceptionLog(string a_sMessage, string a_sLocation, string a_sComments) { }
		}

		[Fact]
		public void RunSyncRunsOnTheCallersThread()
		{
			CTestWorker oWorker = new CTestWorker();

			oWorker.RunSync();

			Assert.Equal(Thread.CurrentThread.ManagedThreadId, oWorker.m_iThreadId);
		}

		[Fact]
		public void RunAsyncRunsOnAnotherStaThread()
		{
			CTestWorker oWorker = new CTestWorker();

			oWorker.RunAsync();

			Assert.True(oWorker.m_oDone.WaitOne(5000));
			Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, oWorker.m_iThreadId);
			Assert.Equal(ApartmentState.STA, oWorker.m_eApartment);
		}

		[Fact]
		public void SemaphoreLetsOneWorkerRunAtATimeAndGetsItsSlotBack()
		{
			Semaphore oSemaphore = new Semaphore(1, 1);
			CTestWorker oFirst = new CTestWorker();
			oFirst.m_oGo.Reset();
			CTestWorker oSecond = new CTestWorker();

			oFirst.RunAsync(oSemaphore);
			Assert.True(oFirst.m_oStarted.WaitOne(5000));
			oSecond.RunAsync(oSemaphore);
			bool bSecondStartedEarly = oSecond.m_oStarted.WaitOne(300);
			oFirst.m_oGo.Set();

			Assert.False(bSecondStartedEarly);
			Assert.True(oSecond.m_oDone.WaitOne(5000));
			Assert.True(oSemaphore.WaitOne(5000));
		}

		[Fact]
		public void AbortGivesTheSlotBack()
		{
			Semaphore oSemaphore = new Semaphore(1, 1);
			CTestWorker oWorker = new CTestWorker();
			oWorker.m_oGo.Reset();
			oWorker.RunAsync(oSemaphore);
			Assert.True(oWorker.m_oStarted.WaitOne(5000));

			oWorker.Abort();

			Assert.True(oSemaphore.WaitOne(5000));
			Assert.False(oWorker.m_oDone.WaitOne(100));
		}

		[Fact]
		public void FailingAsyncWorkIsReportedAndGivesTheSlotBack()
		{
			CCountingHandler oHandler = new CCountingHandler();
			CExceptionsDrain.SetHandler(oHandler);
			Semaphore oSemaphore = new Semaphore(1, 1);
			CTestWorker oWorker = new CTestWorker { m_bThrow = true };

			oWorker.RunAsync(oSemaphore);

			Assert.True(oHandler.m_oReported.WaitOne(5000));
			Assert.True(oSemaphore.WaitOne(2000));
			Assert.Equal(1, oHandler.m_iExceptions);
		}

		[Fact]
		public void FactoryThreadsAreBackgroundStaThreads()
		{
			ApartmentState eApartment = ApartmentState.Unknown;
			bool bBackground = false;
			object oSeen = null;

			Thread oThread = CFactory.CreateThread(new ParameterizedThreadStart(o =>
			{
				oSeen = o;
				eApartment = Thread.CurrentThread.GetApartmentState();
				bBackground = Thread.CurrentThread.IsBackground;
			}));
			oThread.Start("arg");

			Assert.True(oThread.Join(5000));
			Assert.True(bBackground);
			Assert.Equal(ApartmentState.STA, eApartment);
			Assert.Equal("arg", oSeen);
			Assert.True(CFactory.CreateThread(new ThreadStart(() => { })).IsBackground);
		}
	}
}
