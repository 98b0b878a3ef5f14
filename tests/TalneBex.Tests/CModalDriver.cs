using System;
using System.Windows.Forms;

namespace TalneBex.Tests
{
	/// <summary>
	/// Acts on a modal window from a timer of the UI thread, as a user would while the dialog's
	/// own loop runs: once a shown form matches, the action runs on it. Should the window still be
	/// up a second later (Mono may ignore a click while it lays the window out), the action is
	/// repeated; after five tries the window is closed, so a test fails instead of hanging.
	/// </summary>
	public sealed class CModalDriver : IDisposable
	{
		private Timer m_oTimer = new Timer();
		private Func<Form, bool> m_fMatch;
		private Action<Form> m_fAct;
		public bool bDone = false;
		private int m_iTicksSinceAct = 0;
		private int m_iActs = 0;

		public CModalDriver(Func<Form, bool> a_fMatch, Action<Form> a_fAct)
		{
			m_fMatch = a_fMatch;
			m_fAct = a_fAct;
			m_oTimer.Interval = 50;
			m_oTimer.Tick += Timer_Tick;
			m_oTimer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			foreach (Form oForm in Application.OpenForms)
			{
				if (!oForm.Visible || !m_fMatch(oForm))
					continue;
				if (m_iActs > 0 && ++m_iTicksSinceAct < 20)
					return;
				m_iTicksSinceAct = 0;
				if (++m_iActs > 5)
				{
					oForm.Close();
					return;
				}
				bDone = true;
				m_fAct(oForm);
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
