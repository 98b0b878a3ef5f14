using System;

namespace ObroVik.IE
{
	public class ADXIEClientToHostWindowEventArgs : EventArgs
	{
		private int m_iCx;
		private int m_iCy;

		public ADXIEClientToHostWindowEventArgs(int iCx, int iCy)
		{
			m_iCx = iCx;
			m_iCy = iCy;
		}

		public int Cx
		{
			get { return m_iCx; }
		}

		public int Cy
		{
			get { return m_iCy; }
		}
	}
}
