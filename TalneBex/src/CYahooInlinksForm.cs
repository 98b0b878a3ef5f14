/*
 * Opens a formYahooInlinks dialog for one domain on a thread of its own. Show stores the domain
 * and ads object before starting that thread, because the static Start gets this object as its
 * state, casts it back and passes it to the dialog's ShowDialog. Abort stops the thread.
 */
using System.Threading;

using libSystem;

namespace TalneBex
{
    public class CYahooInlinksForm
    {
        private Thread m_oThread = null;
     
        private string m_sDomainTld = string.Empty;
        public string sDomainTld
        {
            get { return m_sDomainTld; }
        }

        private CAds m_oAds = null;
        public CAds oAds
        {
            get { return m_oAds; }
        }

        public void Show(string a_sDomainTld, CAds a_oAds)
        {
            m_sDomainTld = a_sDomainTld;
            m_oAds = a_oAds;
            m_oThread = CFactory.CreateThread(new ParameterizedThreadStart(Start));
            m_oThread.Start(this);
        }

        public void Abort()
        {
            if (m_oThread != null)
                m_oThread.Abort();
            // Cleared even when no thread was running, so calling Abort again does nothing.
            m_oThread = null;
        }
        
        protected static void Start(object a_oYahooInlinksForm)
        {
            CYahooInlinksForm oYahooInlinksForm = (CYahooInlinksForm)a_oYahooInlinksForm;
            formYahooInlinks oYahooInlinks = new formYahooInlinks();
            oYahooInlinks.ShowDialog(oYahooInlinksForm);
        }
    }
}
