/*
 * Runs queued CThread jobs with no more than a given number running at once, and runs itself as a
 * CThread. Each pass of ThreadProc drops finished jobs, then starts one waiting job if there is
 * room and pauses for the given interval; otherwise it sleeps 50 ms. The loop ends once both the
 * queue and the running list are empty, so jobs added after that point are not started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace libSystem
{
    public class CThreadsManager : CThread
    {
        int m_iMaxSimultaneousThreads = 10;
        int m_iMinThreadsInterval = 0;

        Queue<CThread> m_oqWaitingThreads = new Queue<CThread>();
        ArrayList m_oaRunningThreads = new ArrayList();

        DateTime m_dLastThreadExecuteTime = DateTime.Now;

        public CThreadsManager(int a_iMaxSimultaneousThreads, int a_iThreadsInterval)
        {
            m_iMaxSimultaneousThreads = a_iMaxSimultaneousThreads;
            m_iMinThreadsInterval = a_iThreadsInterval;
        }

        public void AddThread(CThread a_oThread)
        {
            m_oqWaitingThreads.Enqueue(a_oThread);
        }

        protected override void ThreadProc()
        {
            while (m_oqWaitingThreads.Count > 0 || m_oaRunningThreads.Count > 0)
            {
                for (int i = 0; i < m_oaRunningThreads.Count; i++)
                {                    
                    CThread oThread = (CThread)m_oaRunningThreads[i];
                    if (!oThread.bIsRunning)
                    {
                        m_oaRunningThreads.RemoveAt(i);
                        // Stepping i back after RemoveAt keeps the next entry from being skipped.
                        i--;
                        Console.WriteLine("Finished " + oThread.sName);
                    }
                }

                // At most one job starts per pass, so with a 100 ms interval and ten waiting jobs,
                // the tenth starts about 0.9 seconds after the first.
                if (m_oaRunningThreads.Count < m_iMaxSimultaneousThreads && m_oqWaitingThreads.Count > 0)
                {
                    CThread oThread = (CThread)m_oqWaitingThreads.Dequeue();
                    m_oaRunningThreads.Add(oThread);
                    oThread.Execute();
                    Console.WriteLine("Started " + oThread.sName);
                    Thread.Sleep(m_iMinThreadsInterval);
                }
                else
                {
                    Thread.Sleep(50);
                }

            }
        }
    }
}
