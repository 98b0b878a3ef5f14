/*
 * Base class for work that runs on its own thread. Subclasses put the work in ThreadProc, and
 * Execute starts a new thread that runs it through ThreadEnvelopeMethod. bIsRunning reports
 * whether the work has finished, and it is read and written under a lock so another thread sees
 * the worker's update.
 */
using System.Threading;
namespace libSystem
{
    public abstract class CThread
    {
        protected abstract void ThreadProc();

        Thread m_oThread = null;
        bool m_bIsRunning = false;
        object m_oIsRunningLock = new object();
        string m_sName = string.Empty;

        public CThread()
        {
        }

        public void Execute()
        {
            ThreadStart oThreadStart = new ThreadStart(ThreadEnvelopeMethod);
            m_oThread = new Thread(oThreadStart);
            // The flag is set before Start, so a caller polling right after Execute never sees
            // false for a thread that has not begun yet.
            SetIsRunning(true);
            m_oThread.Start();
        }

        public void SetName(string a_sName)
        {
            m_sName = a_sName;
        }
        
        public bool bIsRunning
        {
            get
            {
                lock(m_oIsRunningLock)
                {
                    return m_bIsRunning;
                }
            }
        }

        public string sName
        {
            get { return m_sName; }
        }

        void ThreadEnvelopeMethod()
        {
            ThreadProc();
            SetIsRunning(false);
        }

        void SetIsRunning(bool a_bIsRunning)
        {
            lock (m_oIsRunningLock)
            {
                m_bIsRunning = a_bIsRunning;
            }
        }
    }
}
