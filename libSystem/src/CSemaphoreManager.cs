/*
 * Wraps a counting semaphore and counts its waits. Each WaitOne raises a per-instance counter and
 * a static counter shared by all instances, and each Release lowers both. Close subtracts the
 * instance's remaining count from the shared one. Create must run before WaitOne, and may run
 * again only after Close.
 */
using System;
using System.Threading;
using libSystem;

namespace libSystem
{
    public class CSemaphoreManager
    {
        static int m_iGlobalWaitCounter = 0;
        public int iGlobalWaitCounter
        {
            get { return m_iGlobalWaitCounter; }
        }

        int m_iInstanceWaitCounter = 0;
        public int iInstanceWaitCounter
        {
            get { return m_iInstanceWaitCounter; }
        }

        private Semaphore m_oSemaphore = null;

        ~CSemaphoreManager()
        {
            Close();
        }

        public void  Create(int a_iMaximumCount)
        {
 	         if (m_oSemaphore != null)
                throw new Exception("You must Close() the current semaphore before Create() a new one.");
             // Starting at 0 and then releasing a_iMaximumCount makes every slot free. After
             // Create(3), three WaitOne calls return at once and a fourth blocks.
             m_oSemaphore = new Semaphore(0, a_iMaximumCount);
             m_oSemaphore.Release(a_iMaximumCount);
        }

        public bool WaitOne()
        {
            // The counters rise before the wait blocks, so they include callers that are still
            // waiting.
            m_iGlobalWaitCounter++;
            m_iInstanceWaitCounter++;
            return m_oSemaphore.WaitOne();
        }
        public int Release()
        {
            /*NOTE: If you call the Release(Int32) method overload an too many times, 
             * it throws a SemaphoreFullException. 
             * The semaphore's count cannot exceed maximumCount. */
            try
            {
                m_iGlobalWaitCounter--;
                m_iInstanceWaitCounter--;
                return m_oSemaphore.Release();
            }
            catch (Exception e)
            {
                CExceptionsDrain.OnException(e);
                return -1;
            }
        }

        public void Close()
        {
            if (m_oSemaphore != null)
            {
                m_oSemaphore.Close();
                m_oSemaphore = null;

                m_iGlobalWaitCounter -= m_iInstanceWaitCounter;
                m_iInstanceWaitCounter = 0;
            }
        }

    }
}
