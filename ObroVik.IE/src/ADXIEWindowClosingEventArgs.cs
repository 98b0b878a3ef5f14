using System;

namespace ObroVik.IE
{
	public class ADXIEWindowClosingEventArgs : EventArgs
	{
		private bool m_bIsChildWindow;
		private bool m_bCancel;

		public ADXIEWindowClosingEventArgs(bool bIsChildWindow, bool bCancel)
		{
			m_bIsChildWindow = bIsChildWindow;
			m_bCancel = bCancel;
		}

		public bool IsChildWindow
		{
			get { return m_bIsChildWindow; }
		}

		public bool Cancel
		{
			get { return m_bCancel; }
			set { m_bCancel = value; }
		}
	}
}
