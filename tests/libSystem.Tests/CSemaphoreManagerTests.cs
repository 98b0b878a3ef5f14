using System;
using Xunit;

namespace libSystem.Tests
{
	public class CSemaphoreManagerTests : IDisposable
	{
		private readonly CSemaphoreManager m_oManager = new CSemaphoreManager();

		public void Dispose()
		{
			m_oManager.Close();
			CExceptionsDrain.SetHandler(null);
		}

		[Fact]
		public void StartsWithEverySlotFreeAndCountsWaits()
		{
			m_oManager.Create(2);
			int iGlobalBefore = m_oManager.iGlobalWaitCounter;

			Assert.True(m_oManager.WaitOne());
			Assert.True(m_oManager.WaitOne());

			Assert.Equal(2, m_oManager.iInstanceWaitCounter);
			Assert.Equal(iGlobalBefore + 2, m_oManager.iGlobalWaitCounter);
			Assert.Equal(0, m_oManager.Release());
			Assert.Equal(1, m_oManager.Release());
			Assert.Equal(0, m_oManager.iInstanceWaitCounter);
		}

		[Fact]
		public void ReleasePastTheMaximumGivesMinusOne()
		{
			m_oManager.Create(1);

			Assert.Equal(-1, m_oManager.Release());
		}

		[Fact]
		public void CreateTwiceWithoutCloseThrows()
		{
			m_oManager.Create(1);

			Assert.Throws<Exception>(() => m_oManager.Create(1));
		}

		[Fact]
		public void CloseTakesOutstandingWaitsOffTheGlobalCounter()
		{
			m_oManager.Create(3);
			int iGlobalBefore = m_oManager.iGlobalWaitCounter;
			m_oManager.WaitOne();
			m_oManager.WaitOne();

			m_oManager.Close();
			m_oManager.Create(1);

			Assert.Equal(iGlobalBefore, m_oManager.iGlobalWaitCounter);
			Assert.Equal(0, m_oManager.iInstanceWaitCounter);
		}
	}
}
