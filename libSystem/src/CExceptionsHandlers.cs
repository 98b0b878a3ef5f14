/*
 * Defines an abstract sink with one method for caught exceptions and one for plain messages. It
 * also defines a file-backed implementation that hands both to a CLogger, putting the location in
 * parentheses in front of the comments.
 */
namespace libSystem
{

	//##################################################################################
	//								CExceptionsHandler
	//==================================================================================

	public abstract class CExceptionsHandler
	{
		public abstract void OnException( System.Exception a_oException, string a_sLocation, string a_sComments );
		public abstract void NonExceptionLog( string a_sMessage, string a_sLocation, string a_sComments );
	}

    #region error handlers

    public class CExceptionsFileLoger : CExceptionsHandler
    {
        CLogger m_oLogger = null;

        public CExceptionsFileLoger(string a_sFileName)
        {
            // The logger runs in e_LogOnly mode with a limit of 30000 of type e_Lines.
            m_oLogger = new CLogger(a_sFileName, CLogger.ELogMode.e_LogOnly, CLogger.ELimitType.e_Lines, 30000);
        }

        public override void OnException(System.Exception a_oException, string a_sLocation, string a_sComments)
        {
            // A location of "Save" with the comments "retry" gives the text "(Save) retry".
            m_oLogger.AddExceptionLine(a_oException, "(" + a_sLocation + ") " + a_sComments);
        }

        public override void NonExceptionLog(string a_sMessage, string a_sLocation, string a_sComments)
        {
            m_oLogger.AddLogLine(a_sMessage, "(" + a_sLocation + ") " + a_sComments);
        }

    }

    #endregion
}
