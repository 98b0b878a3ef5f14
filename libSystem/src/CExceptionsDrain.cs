/*
 * Provides one static route for reporting exceptions and plain log messages to a single handler
 * set with SetHandler. A report is dropped when no handler is set or when its flag bit has been
 * cleared through SetFlags. Otherwise the caller's location is found from the stack and passed to
 * the handler together with the comments. A per-thread counter blocks reports made while the
 * handler itself is running, so a handler that fails and reports again cannot recurse.
 */
using System;

/*
 * -------------------------------------------------------------------------
 * 
 *      	                      CExceptionsDrain
 *      
 * Its the old "singleton" idea - single access voint for raw exceptions
 * that have not been ...---... like try,catched
 * 
 * -------------------------------------------------------------------------
 */
namespace libSystem
{
    /// <summary>
    /// -------------------------------------------------------------------------
    /// 
    ///      	                      CExceptionsDrainFlags
    ///      
    /// Constants *FLAGS* to be used with the CExceptionsDrain class
    /// 
    /// -------------------------------------------------------------------------
    /// </summary>
    public class CExceptionsDrainFlags
    {
        /// <summary>
        /// Bit values that can be combined with '|' for SetFlags; a cleared bit turns the matching
        /// kind of report off.
        /// </summary>
        public const int LOG_NON_EXCEPTIONS = 0x1;
        public const int LOG_EXCEPTIONS = 0x2;
    }

    /// <summary>
    /// 
    /// -------------------------------------------------------------------------
    /// 
    ///      	                      CExceptionsDrain
    ///      
    /// Its the old "singleton" idea - single access voint for raw exceptions
    /// that have not been ...---... like try,catched
    /// 
    /// -------------------------------------------------------------------------
    /// </summary>
    public class CExceptionsDrain
    {
        /// <summary>
        /// Shared by all threads; until SetHandler is called, every report is silently ignored.
        /// </summary>
        private static CExceptionsHandler m_oHandler = null;

        // recurring "prevent-syndrome-filter"
        [ThreadStatic]
        private static int m_iRecurringPreventCounter = 0;

        // control what to log using the flags defined in the CExceptionsDrainFlags class
        private static int m_iFlags = CExceptionsDrainFlags.LOG_NON_EXCEPTIONS | CExceptionsDrainFlags.LOG_EXCEPTIONS;

        /// <summary>
        /// 
        /// msgbox(trace(excp))
        /// 
        /// </summary>
        /// <param name="a_oException"></param>
        public static void OnException(Exception a_oException, string a_sComments) 
        {
            if (CExceptionsDrain.m_oHandler == null)
                return;

            if ((CExceptionsDrain.m_iFlags & CExceptionsDrainFlags.LOG_EXCEPTIONS) == 0)
                return;

            // A report raised from inside the handler on this thread ends here, which stops
            // endless recursion.
            if (CExceptionsDrain.m_iRecurringPreventCounter > 0)
                return;

            // The counter is decremented in finally, so an exception thrown by the handler still
            // reopens reporting before it propagates to the caller.
            CExceptionsDrain.m_iRecurringPreventCounter++;
            try
            {
                CExceptionsDrain.m_oHandler.OnException(a_oException, sLocation(), a_sComments);
            }
            finally
            {
                CExceptionsDrain.m_iRecurringPreventCounter--;
            }
        }

        /// <summary>
        /// 
        /// A log of sorts - user defined log...
        /// 
        /// </summary>
        /// <param name="a_sMessage"></param>
        public static void NonExceptionLog(string a_sMessage, string a_sComments) 
        {
            if (CExceptionsDrain.m_oHandler == null)
                return;

            if ((CExceptionsDrain.m_iFlags & CExceptionsDrainFlags.LOG_NON_EXCEPTIONS)==0)
                return;

            // Same guard as in OnException, and both kinds of report share one counter, so a
            // message logged while an exception is being handled is dropped.
            if (CExceptionsDrain.m_iRecurringPreventCounter > 0)
                return;

            CExceptionsDrain.m_iRecurringPreventCounter++;
            try
            {
                CExceptionsDrain.m_oHandler.NonExceptionLog(a_sMessage, CExceptionsDrain.sLocation(), a_sComments);
            }
            finally
            {
                CExceptionsDrain.m_iRecurringPreventCounter--;
            }
        }
        /// <summary>
        /// Replaces the whole flag set with CExceptionsDrainFlags bits ORed together; passing 0
        /// turns all reporting off.
        /// </summary>
        public static void SetFlags(int a_iFlags) 
        {
            CExceptionsDrain.m_iFlags = a_iFlags;
        }

        /// <summary>
        /// 
        /// msgbox(trace(excp))
        /// 
        /// </summary>
        /// <param name="a_oException"></param>
        public static void OnException(Exception a_oException) 
        {
            OnException(a_oException, string.Empty);
        }

        /// <summary>
        /// 
        /// A log of sorts - user defined log...
        /// 
        /// </summary>
        /// <param name="a_sMessage"></param>
        public static void NonExceptionLog(string a_sMessage) 
        {
            NonExceptionLog(a_sMessage, string.Empty);
        }

        public static void SetHandler(CExceptionsHandler a_oHandler) 
        {
            CExceptionsDrain.m_oHandler = a_oHandler;
        }

        /// <summary>
        /// Walks the current stack from the innermost frame and returns the first method not
        /// declared in CExceptionsDrain, written as Type::Method; a call from CBase64.sBase64Encode
        /// gives "CBase64::sBase64Encode".
        /// </summary>
        private static string sLocation() 
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame[] sfs = st.GetFrames();
            for (int i = 0; i < sfs.Length; i++)
            {
                System.Reflection.MethodBase mb = sfs[i].GetMethod();
                // Only the simple type name is compared, so a class named CExceptionsDrain in any
                // other namespace would also be skipped.
                if (mb.DeclaringType.Name != "CExceptionsDrain")
                {
                    return mb.DeclaringType.Name + "::" + mb.Name;
                }
            }
            return string.Empty;
        }
    }
}
