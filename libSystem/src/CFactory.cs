/*
 * Creates unstarted threads, with or without a start parameter, that are already set to a
 * single-threaded apartment and to background mode.
 */
using System.Management;
using System.Threading;

namespace libSystem
{
    public class CFactory
    {
        public static Thread CreateThread(ParameterizedThreadStart a_oParamatizedThreadStart)
		{
			Thread oWorker = new Thread(a_oParamatizedThreadStart);
			ThreadSettings(ref oWorker);
			return oWorker;
		}


		public static Thread CreateThread(ThreadStart a_oThreadStart)
		{
            Thread oWorker = new Thread(a_oThreadStart);
			ThreadSettings(ref oWorker);
			return oWorker;
		}


        private static void ThreadSettings(ref Thread a_oThread)
		{
			a_oThread.SetApartmentState( ApartmentState.STA );
			// Background threads do not keep the process running once all foreground threads have
			// ended.
			a_oThread.IsBackground = true;
		}
	}
}
