using System;

namespace ObroVik.IE
{
	public class ADXIEBeforeShowEventArgs : EventArgs
	{
		private bool m_bCancel;

		public ADXIEBeforeShowEventArgs(bool bCancel)
		{
			m_bCancel = bCancel;
		}

		public bool Cancel
		{
			get { return m_bCancel; }
			set { m_bCancel = value; }
		}
	}
}
