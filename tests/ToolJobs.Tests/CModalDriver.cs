using System;
using System.Windows.Forms;

namespace ToolJobs.Tests
{
	/// <summary>
	/// Acts on a modal window as the user would while its loop runs: a timer of the test's thread
	/// finds a shown form that matches and runs the action on the form's own thread, once.
	/// </summary>
	public sealed class CModalDriver : IDisposable
	{
		private Timer m_oTimer = new Timer();
		private Func<Form, bool> m_fMatch;
		private Action<Form> m_fAct;
		private int m_iTimes;
		public int iDone = 0;

		public CModalDriver(Func<Form, bool> a_fMatch, Action<Form> a_fAct, int a_iTimes = 1)
		{
			m_fMatch = a_fMatch;
			m_fAct = a_fAct;
			m_iTimes = a_iTimes;
			m_oTimer.Interval = 50;
			m_oTimer.Tick += Timer_Tick;
			m_oTimer.Start();
		}

		private Form m_oLast = null;

		private void Timer_Tick(object sender, EventArgs e)
		{
			foreach (Form oForm in IEHost.Tests.CHost.aoOpenForms())
			{
				bool bVisible = false;
				CTools.OnItsThread(oForm, () => bVisible = oForm.Visible && m_fMatch(oForm));
				if (!bVisible || oForm == m_oLast)
					continue;
				m_oLast = oForm;
				iDone++;
				if (iDone >= m_iTimes)
					m_oTimer.Stop();
				CTools.OnItsThread(oForm, () => m_fAct(oForm));
				return;
			}
		}

		public void Dispose()
		{
			m_oTimer.Stop();
			m_oTimer.Dispose();
		}
	}
}
