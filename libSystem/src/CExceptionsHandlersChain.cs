/*
 * Forwards each exception report and each plain log message to every registered handler, in the
 * order the handlers were added, so several handlers can stand where one is expected. Handlers
 * come from the constructor's arguments or from later AddHandler calls, and null handlers are
 * refused with an exception.
 */
using System.Collections;

namespace libSystem
{
	public class CExceptionsHandlersChain : CExceptionsHandler
	{
		public CExceptionsHandlersChain()
		{
			
		}


		public CExceptionsHandlersChain( params CExceptionsHandler[] a_oaHandlers )
		{
			for( int i=0; i < a_oaHandlers.Length; i++ )
			{
				AddHandler( a_oaHandlers[i] );
			}
		}


		public void AddHandler( CExceptionsHandler a_oHandler )
		{
			if( a_oHandler == null )
				throw new System.Exception(  "Handler is null!!!" );

			m_oaHandlers.Add( a_oHandler );
		}


		public override void OnException( System.Exception a_oException, string a_sLocation, string a_sComments )
		{
			// A handler that throws ends the loop, so the handlers after it do not receive that
			// report.
			for( int i=0; i < m_oaHandlers.Count; i++ )
			{
				((CExceptionsHandler)m_oaHandlers[i]).OnException( a_oException, a_sLocation, a_sComments );
			}
		}


		public override void NonExceptionLog( string a_sMessage, string a_sLocation, string a_sComments )
		{
			for( int i=0; i < m_oaHandlers.Count; i++ )
			{
				((CExceptionsHandler)m_oaHandlers[i]).NonExceptionLog( a_sMessage, a_sLocation, a_sComments );
			}
		}

		private ArrayList	m_oaHandlers	= new ArrayList();
	}
}
