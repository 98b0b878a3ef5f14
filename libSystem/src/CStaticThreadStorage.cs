/*
 * Keeps one process-wide list of threads, each tagged with the id of the thread that started it,
 * so that all children of one parent can be aborted and dropped together. Both Add and RemoveAll
 * lock the list while changing it.
 */
using System.Threading;
using System.Collections.Generic;

namespace libSystem
{
    public static class CStaticThreadStorage
    {
        static List<CStoredThread> m_oThreads = new List<CStoredThread>();

        public static int Count
        {
            get { return m_oThreads.Count; }
        }

        public static void Add(Thread a_oThread, int a_iParentThreadId)
        {
            CStoredThread oTS = new CStoredThread(a_oThread, a_iParentThreadId);
            lock (m_oThreads) m_oThreads.Add(oTS);
        }

        public static void RemoveAll(int a_iParentThreadId)
        {
            lock (m_oThreads)
            for (int i = 0; i < m_oThreads.Count; i++)
            {
                CStoredThread oThreadStore = m_oThreads[i];
                if (oThreadStore.iParentThreadId == a_iParentThreadId)
                {
                    oThreadStore.oThread.Abort();
                    m_oThreads.Remove(oThreadStore);
                    // Stepping back keeps the element that has shifted into position i from being
                    // skipped.
                    i--;
                }
            }
        }
    }
}
