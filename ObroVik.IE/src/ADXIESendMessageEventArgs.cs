using System;

namespace ObroVik.IE
{
	public class ADXIESendMessageEventArgs : EventArgs
	{
		private int m_iMessage;
		private IntPtr m_hWParam;
		private IntPtr m_hLParam;

		public ADXIESendMessageEventArgs(int iMessage, IntPtr hWParam, IntPtr hLParam)
		{
			m_iMessage = iMessage;
			m_hWParam = hWParam;
			m_hLParam = hLParam;
		}

		public int Message
		{
			get { return m_iMessage; }
		}

		public IntPtr WParam
		{
			get { return m_hWParam; }
		}

		public IntPtr LParam
		{
			get { return m_hLParam; }
		}
	}
}
