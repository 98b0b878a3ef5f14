using System;

namespace ObroVik.IE
{
	public class ADXIENewWindow2EventArgs : EventArgs
	{
		private object m_oPDisp;
		private bool m_bCancel;

		public ADXIENewWindow2EventArgs(object oPDisp, bool bCancel)
		{
			m_oPDisp = oPDisp;
			m_bCancel = bCancel;
		}

		public object PDisp
		{
			get { return m_oPDisp; }
		}

		public bool Cancel
		{
			get { return m_bCancel; }
			set { m_bCancel = value; }
		}
	}
}
