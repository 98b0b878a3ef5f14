using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PageJobs.Tests
{
	/// <summary>
	/// A user in front of the modal windows the program opens while the test waits: a timer of
	/// the test's thread, which ticks inside any modal loop of that thread, looks for the shown
	/// windows and answers them. Message boxes get eAnswer and their text is kept; a form that a
	/// handler was given gets it once (run on the form's own thread).
	/// </summary>
	public sealed class CDialogs : IDisposable
	{
		private Timer m_oTimer = new Timer();
		private List<KeyValuePair<Func<Form, bool>, Action<Form>>> m_aHandlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		private HashSet<Form> m_aHandled = new HashSet<Form>();
		private DialogResult m_eAnswer;

		/// <summary>The texts of the message boxes answered, in order.</summary>
		public List<string> aMessages = new List<string>();

		public CDialogs(DialogResult eAnswer = DialogResult.OK)
		{
			m_eAnswer = eAnswer;
			m_oTimer.Interval = 50;
			m_oTimer.Tick += Timer_Tick;
			m_oTimer.Start();
		}

		/// <summary>Answers the next message box with eAnswer instead of the default.</summary>
		public DialogResult eAnswer
		{
			set { m_eAnswer = value; }
		}

		/// <summary>Runs fAct once on each shown form of type T that fMatch accepts.</summary>
		public CDialogs On<T>(Action<T> fAct, Func<T, bool> fMatch = null) where T : Form
		{
			m_aHandlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(o => o is T && (fMatch == null || fMatch((T)o)), o => fAct((T)o)));
			return this;
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			foreach (Form oForm in IEHost.Tests.CHost.aoOpenForms())
			{
				if (oForm.IsDisposed || !oForm.Visible || m_aHandled.Contains(oForm))
					continue;
				if (CUser.bIsMessageBox(oForm))
				{
					m_aHandled.Add(oForm);
					aMessages.Add(CUser.sMessageBoxText(oForm));
					DialogResult eAnswer = m_eAnswer;
					oForm.BeginInvoke(new Action(() => oForm.DialogResult = eAnswer));
					continue;
				}
				foreach (KeyValuePair<Func<Form, bool>, Action<Form>> oHandler in m_aHandlers)
				{
					if (!oHandler.Key(oForm))
						continue;
					m_aHandled.Add(oForm);
					oForm.BeginInvoke(new Action(() => oHandler.Value(oForm)));
					break;
				}
			}
		}

		public void Dispose()
		{
			m_oTimer.Stop();
			m_oTimer.Dispose();
		}
	}
}
