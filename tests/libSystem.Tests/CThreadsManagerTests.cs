using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace libSystem.Tests
{
	public class CThreadsManagerTests
	{
		private class CCountingThread : CThread
		{
			public static int m_iRunning = 0;
			public static int m_iPeak = 0;
			public static int m_iFinished = 0;
			private static readonly object m_oLock = new object();

			protected override void ThreadProc()
			{
				lock (m_oLock)
				{
					m_iRunning++;
					m_iPeak = Math.Max(m_iPeak, m_iRunning);
				}
				Thread.Sleep(100);
				lock (m_oLock)
				{
					m_iRunning--;
					m_iFinished++;
				}
			}
		}

		[Fact]
		public void RunsEveryThreadButNoMoreThanTheMaximumAtOnce()
		{
			CThreadsManager oManager = new CThreadsManager(2, 0);
			for (int i = 0; i < 5; i++)
			{
				CCountingThread oThread = new CCountingThread();
				oThread.SetName("t" + i);
				oManager.AddThread(oThread);
			}

			oManager.Execute();

			Stopwatch oWatch = Stopwatch.StartNew();
			while (oManager.bIsRunning && oWatch.ElapsedMilliseconds < 10000)
				Thread.Sleep(20);
			Assert.False(oManager.bIsRunning);
			Assert.Equal(5, CCountingThread.m_iFinished);
			Assert.Equal(2, CCountingThread.m_iPeak);
		}
	}
}
