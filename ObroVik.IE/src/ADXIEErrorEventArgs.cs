using System;

namespace ObroVik.IE
{
	public class ADXIEErrorEventArgs : EventArgs
	{
		private Exception m_oException;
		private bool m_bHandled;

		public ADXIEErrorEventArgs(Exception oException)
		{
			m_oException = oException;
		}

		public Exception Exception
		{
			get { return m_oException; }
		}

		public bool Handled
		{
			get { return m_bHandled; }
			set { m_bHandled = value; }
		}
	}
}
