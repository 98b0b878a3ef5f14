/*
 * Runs a subclass's Start either on the caller's thread or on a new thread created by CFactory. On
 * the asynchronous path a shared Semaphore can be given: the worker thread waits for a slot before
 * Start and gives it back afterwards, whether Start ends normally, throws or is aborted.
 * Exceptions on the worker thread go to CExceptionsDrain and do not escape the thread, while
 * RunSync lets them reach the caller.
 */
using System;
using System.Threading;

namespace libSystem
{
    public abstract class CWorker
    {
        #region private fields
        private object m_oInstanceLocker = new object();
        private Semaphore m_oSemaphore = null;
        private Thread m_oThread = null;
        #endregion

        #region abstract methods

        protected abstract void Start();

        #endregion
        protected CWorker()
        {
        }

        /// <summary>
        /// The semaphore must be stored before the thread starts, because Main reads it on the new
        /// thread.
        /// </summary>
        public void RunAsync (Semaphore a_oSemaphore)
        {
            m_oSemaphore = a_oSemaphore;
            StartThread();
        }

        public void RunAsync()
        {
            // Clears any semaphore left from an earlier run, so this run starts without waiting.
            m_oSemaphore = null;
            StartThread();
        }

        public void RunSync()
        {
            Start();
        }

        public void Abort()
        {
            if (m_oThread != null)
            {
                m_oThread.Abort();
                // The slot is given back at once. Main's catch, which the abort reaches too,
                // gives it back as well; whichever comes first releases it.
                SemaphoreRelease();
            }
            m_oThread = null;
        }

        #region private methods
        private void StartThread()
        {
            m_oThread = CFactory.CreateThread(new ThreadStart(Main));
            m_oThread.Start();
        }

        private void SemaphoreWait()
        {
            if (m_oSemaphore != null)
                m_oSemaphore.WaitOne();
        }

        private void SemaphoreRelease()
        {
            lock (m_oInstanceLocker)
            {
                try
                {
                    if (m_oSemaphore != null)
                        m_oSemaphore.Release();
                }
                catch (Exception oEx)
                {
                    CExceptionsDrain.OnException(oEx);
                }
                finally
                {
                    // Because the field is cleared inside the lock, a second caller finds null and
                    // releases nothing, so a run gives back its slot at most once.
                    m_oSemaphore = null;
                }
            }
        }
        private void Main()
        {
            try
            {
                SemaphoreWait();
                Start();
                SemaphoreRelease();
            }
            catch (Exception oEx)
            {
                CExceptionsDrain.OnException(oEx);
                SemaphoreRelease();
            }
        }
        #endregion
    }

}
