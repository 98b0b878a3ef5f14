/*
 * Fetches ranking data for every unit of a DOM search result set and writes the values back into
 * each unit's EPT record. For each metric whose two display flags are both on, one thread is
 * started per unit. Each thread waits on a shared semaphore, runs its fetch synchronously against
 * the unit's target URL, and stores the result through UpdateEPT. Workers are registered in a
 * thread store keyed by the id of the thread that started them. AbortAll removes that registration
 * and closes the semaphore. Dom_Update_Begin calls AbortAll first, so each new update begins with
 * a fresh semaphore.
 */
using System;
using libSystem;
using System.Threading;

namespace TalneBex {
	public class	CDomManager {

		#region	Init & cleanup

		 //Begin:Constructor/Descructor
		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		public	CDomManager(CDomSearchResults a_oDomSearchResults) {
			// Keeps a reference to the caller's results object, so the updates made by the workers
			// are visible to whoever passed it in.
			m_oDomSearchResults = a_oDomSearchResults;
		}
		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		~CDomManager() {
			// The finalizer runs on the finalizer thread, so the id that AbortAll passes to
			// RemoveAll is that thread's id, not the id of the thread that started the workers.
			AbortAll();
		}
		//End:Constructor/Descructor
		
		#endregion


		 //Begin:Public interface functions
		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		public void Dom_Update_Begin() {
			// Clears the workers this thread registered earlier and closes the old semaphore
			// before the same semaphore object is created again.
			AbortAll();

			// Every worker waits on this semaphore before fetching. The count comes from the
			// toolbar's maximum-thread setting.
			m_oDomSemaphore.Create(CToolbarSettings.iMaximumThreads);

			// Each starter returns as soon as its threads are started. With 10 units and all three
			// metrics enabled, 30 threads are started in total.
			Dom_UpdateGooglePagerank_Begin();
			Dom_UpdateAlexaData_Begin();
			Dom_UpdateYahooInlinks_Begin();
		}
		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		public void AbortAll() {
			// Keyed by the current thread's id, so this only addresses entries that were
			// registered from this same thread.
			m_oThreadStorage.RemoveAll(Thread.CurrentThread.ManagedThreadId);
			m_oDomSemaphore.Close();
		}
		// End:Public interface functions

		
		 // Begin:Member variables
		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		private CDomSearchResults	m_oDomSearchResults = null;
		private CSemaphoreManager	m_oDomSemaphore = new CSemaphoreManager();
		private CThreadStorage		m_oThreadStorage = new CThreadStorage();
		
		//End:Member variables


		#region Dom_Update_Begin()

		///////////////////////////////////////////////////////////////
		//++	Dom_UpdateGooglePagerank_Begin()
		private void	Dom_UpdateGooglePagerank_Begin() {
			// Both the toolbar flag and the DOM flag must be on. If either is off, no threads are
			// started for this metric.
			if (CGooglePagerankSettings.bDisplayOnToolbar && CGooglePagerankSettings.bDisplayOnDom) {
				// One thread per unit. An empty unit list starts nothing.
				for (int i=0; i<m_oDomSearchResults.oSearchUnits.oUnits.Count; i++) {
					Thread		oThread;

					oThread = CFactory.CreateThread(DomUnit_UpdateGooglePagerank);
					// The thread is registered before Start, so AbortAll can find it even if it
					// has not run yet.
					m_oThreadStorage.Add(oThread, Thread.CurrentThread.ManagedThreadId);
					// The unit is passed as the thread's object argument, and the worker casts it
					// back to CDomSearchUnit.
					oThread.Start(m_oDomSearchResults.oSearchUnits.oUnits[i]);
				}
			}
		}
		//--	Dom_UpdateGooglePagerank_Begin()
		///////////////////////////////////////////////////////////////
		
		///////////////////////////////////////////////////////////////
		//++	Dom_UpdateAlexaData_Begin()
		private void	Dom_UpdateAlexaData_Begin() {
			// Same pattern as the pagerank starter, gated on the two Alexa flags.
			if (CAlexaSettings.bDisplayOnToolbar && CAlexaSettings.bDisplayOnDom) {
				for (int i=0; i<m_oDomSearchResults.oSearchUnits.oUnits.Count; i++) {
					Thread		oThread;

					oThread = CFactory.CreateThread(DomUnit_UpdateAlexaData);
					m_oThreadStorage.Add(oThread, Thread.CurrentThread.ManagedThreadId);
					oThread.Start(m_oDomSearchResults.oSearchUnits.oUnits[i]);
				}
			}
		}
		//--	Dom_UpdateAlexaData_Begin()
		///////////////////////////////////////////////////////////////
		
		///////////////////////////////////////////////////////////////
		//++	Dom_UpdateYahooInlinks_Begin()
		private void	Dom_UpdateYahooInlinks_Begin() {
			// Same pattern again, gated on the two Yahoo inlinks flags.
			if (CYahooInlinksSettings.bDisplayOnToolbar && CYahooInlinksSettings.bDisplayOnDom) {
				for (int i=0; i<m_oDomSearchResults.oSearchUnits.oUnits.Count; i++) {
					Thread		oThread;

					oThread = CFactory.CreateThread(DomUnit_UpdateYahooInlinks);
					m_oThreadStorage.Add(oThread, Thread.CurrentThread.ManagedThreadId);
					oThread.Start(m_oDomSearchResults.oSearchUnits.oUnits[i]);
				}
			}
		}
		//--	Dom_UpdateYahooInlinks_Begin()
		///////////////////////////////////////////////////////////////
		#endregion
		#region DomUnit_Update*

		///////////////////////////////////////////////////////////////
		//++	DomUnit_UpdateGooglePagerank()
		private void	DomUnit_UpdateGooglePagerank(Object a_oSearchUnit) {
			try {
				// The wait sits inside the try, so a failure here is reported through the drain
				// like any fetch error.
				m_oDomSemaphore.WaitOne();

				CDomSearchUnit		oDomSearchUnit = (CDomSearchUnit)a_oSearchUnit;
				CGooglePagerank		oGooglePagerank = new CGooglePagerank(oDomSearchUnit.oTargetUrl.AbsoluteUri, null);

				// Blocks this worker thread until the fetch finishes.
				oGooglePagerank.RunSync();

				// iId is 1-based. A unit with iId 3 is read back from oUnits[2] in the shared
				// list.
				CSearchUnitEPT		oSearchUnitEPT = m_oDomSearchResults.oSearchUnits.oUnits[oDomSearchUnit.iId - 1].oSearchUnitEPT;
				
				// Only the two pagerank fields are set. The other metrics' fields stay as they
				// were read.
				oSearchUnitEPT.iUrlPagerank	= oGooglePagerank.iUrlPagerank;
				oSearchUnitEPT.iDomainPagerank	= oGooglePagerank.iDomainPagerank;

				// The changed record is handed back to the unit instead of being left only in this
				// local.
				m_oDomSearchResults.oSearchUnits.oUnits[oDomSearchUnit.iId - 1].UpdateEPT(oSearchUnitEPT);
			}
			catch (Exception ex) {
				// Errors from the cast, the fetch or the lookup go to the drain, so the thread
				// ends normally.
				CExceptionsDrain.OnException(ex);
			}
			try {
				// Release sits in its own try after the work, so it runs whether the fetch
				// succeeded or threw.
				m_oDomSemaphore.Release();
			}
			catch (Exception ex) {
				CExceptionsDrain.OnException(ex);
			}
		}
		//--	DomUnit_UpdateGooglePagerank()
		///////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////
		//++	DomUnit_UpdateYahooInlinks()
		private void	DomUnit_UpdateYahooInlinks(Object a_oSearchUnit) {
			try {
				// Same wait, fetch and write-back steps as the pagerank worker, for the inlink
				// counts.
				m_oDomSemaphore.WaitOne();

				CDomSearchUnit		oDomSearchUnit = (CDomSearchUnit)a_oSearchUnit;
				CYahooInlinksPlugin	oYahooInlinks = new CYahooInlinksPlugin(oDomSearchUnit.oTargetUrl.AbsoluteUri, null);

				oYahooInlinks.RunSync();

				CSearchUnitEPT		oSearchUnitEPT = m_oDomSearchResults.oSearchUnits.oUnits[oDomSearchUnit.iId - 1].oSearchUnitEPT;
				
				// Only the inlink fields are set, leaving the pagerank and Alexa fields as read.
				oSearchUnitEPT.iUrlInlinks = oYahooInlinks.iUrlInlinks;
				oSearchUnitEPT.iDomainInlinks = oYahooInlinks.iDomainInlinks;

				m_oDomSearchResults.oSearchUnits.oUnits[oDomSearchUnit.iId - 1].UpdateEPT(oSearchUnitEPT);
			}
			catch (Exception ex) {
				CExceptionsDrain.OnException(ex);
			}
			try {
				m_oDomSemaphore.Release();
			}
			catch (Exception ex) {
				CExceptionsDrain.OnException(ex);
			}
		}
		//--	DomUnit_UpdateYahooInlinks()
		///////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////
		//++	DomUnit_UpdateAlexaData()
		private void	DomUnit_UpdateAlexaData(Object a_oSearchUnit) {
			try {
				// Same steps again, for the Alexa average and previous ranks.
				m_oDomSemaphore.WaitOne();

				CDomSearchUnit		oDomSearchUnit = (CDomSearchUnit)a_oSearchUnit;
				CAlexaPlugin		oAlexaPlugin = new CAlexaPlugin(oDomSearchUnit.oTargetUrl.AbsoluteUri, null);

				oAlexaPlugin.RunSync();

				CSearchUnitEPT		oSearchUnitEPT = m_oDomSearchResults.oSearchUnits.oUnits[oDomSearchUnit.iId - 1].oSearchUnitEPT;
				
				oSearchUnitEPT.iAlexaAverageRank = oAlexaPlugin.iAverageRank;
				oSearchUnitEPT.iAlexaPreviousRank = oAlexaPlugin.iPreviousRank;

				m_oDomSearchResults.oSearchUnits.oUnits[oDomSearchUnit.iId - 1].UpdateEPT(oSearchUnitEPT);
			}
			catch (Exception ex) {
				CExceptionsDrain.OnException(ex);
			}
			try {
				m_oDomSemaphore.Release();
			}
			catch (Exception ex) {
				CExceptionsDrain.OnException(ex);
			}
		}
		///////////////////////////////////////////////////////////////

		#endregion
	}
}
