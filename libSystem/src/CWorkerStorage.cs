/*
 * Keeps a process-wide list of workers so that RemoveAll can abort every registered worker and
 * then empty the list.
 */
using System.Collections.Generic;

namespace libSystem
{
  public static class CWorkerStorage
  {
    #region Static Members
    public static void Add( CWorker a_oWorker )
    {
      m_oWorkers.Add( a_oWorker );
    }
    
    public static void RemoveAll()
    {
      foreach ( CWorker oWorker in m_oWorkers ) oWorker.Abort();
      
      m_oWorkers.Clear();
    }
    
    static List<CWorker> m_oWorkers = new List<CWorker>();
    #endregion
  }
}
