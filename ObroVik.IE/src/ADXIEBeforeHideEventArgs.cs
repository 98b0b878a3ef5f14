using System;

namespace ObroVik.IE
{
	public class ADXIEBeforeHideEventArgs : EventArgs
	{
		private bool m_bCancel;

		public ADXIEBeforeHideEventArgs(bool bCancel)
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
