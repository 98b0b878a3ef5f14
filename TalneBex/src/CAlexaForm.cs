/*
 * Runs a form modally on its own worker thread, so Show returns at once. Show stores the domain
 * and ads object, which the read-only properties expose, and then starts the thread with this
 * instance as its argument. Abort stops that thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using ObroVik.IE;

namespace TalneBex
{
    public class CAlexaForm
    {
        private Thread m_oThread = null;
        private string m_sDomainTld = String.Empty;
        private CAds m_oAds = null;

        public string sDomainTld { get { return m_sDomainTld; } }
        public CAds oAds { get { return m_oAds; } }

        public void Show(string a_sDomainTld, CAds a_oAds)
        {
            m_sDomainTld = a_sDomainTld;
            m_oAds = a_oAds;
            m_oThread = libSystem.CFactory.CreateThread(new ParameterizedThreadStart(Start));
            m_oThread.Start(this);
        }
        public void Abort()
        {
            if (m_oThread != null)
                m_oThread.Abort();
            // The reference is cleared whether or not a thread existed, so a second Abort finds
            // null and does nothing.
            m_oThread = null;
        }
        protected static void Start(object a_oAlexaForm)
        {
            CAlexaForm oAlexaForm = (CAlexaForm)a_oAlexaForm;
            formAlexa form = new formAlexa();
            form.ShowDialog(oAlexaForm);
        }
    }
}
