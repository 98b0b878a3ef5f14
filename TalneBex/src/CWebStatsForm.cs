using System.Threading;

namespace TalneBex
{
	/// <summary>
	/// Web stats form
	/// </summary>
	public class CWebStatsForm
	{
		#region private members

		private Thread m_oThread = null;

		#endregion

		#region public methods

		/// <summary>
		/// Show the form
		/// </summary>
		public void Show()
		{
			// The dialog runs on its own thread, so Show returns at once without blocking the
			// caller.
			m_oThread = libSystem.CFactory.CreateThread( new ThreadStart( Start ) );
			m_oThread.Start();
		}

		/// <summary>
		/// Abort the thread
		/// </summary>
		public void Abort()
		{
			if( m_oThread != null )
				m_oThread.Abort();
			// Clearing the field lets a later Show start a fresh thread, and makes a second Abort
			// do nothing.
			m_oThread = null;
		}

		#endregion

		protected static void Start()
		{
			formWebStats oForm = new formWebStats();
			oForm.ShowDialog();
		}
	}
}
