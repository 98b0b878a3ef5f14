/*
 * Pairs a thread with the id of the thread that registered it, so CThreadStorage can find and
 * abort every thread of one parent; the one-argument constructor uses parent id 0.
 */
using System.Threading;

namespace libSystem
{
    class CStoredThread
    {
        public Thread oThread = null;
        public int iParentThreadId = 0;

        public CStoredThread(Thread a_oThreadId)
        {
            SetThread(a_oThreadId, 0);
        }

        public CStoredThread(Thread a_oThread, int a_iParentThreadId)
        {
            SetThread(a_oThread, a_iParentThreadId);
        }

        private void SetThread(Thread a_oThreadId, int a_iParentThreadId)
        {
            oThread = a_oThreadId;
            iParentThreadId = a_iParentThreadId;
        }
    }
}
