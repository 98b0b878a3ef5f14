using System;

namespace ObroVik.IE
{
	public class ADXIENavigateErrorEventArgs : EventArgs
	{
		private object m_oPDisp;
		private string m_sUrl;
		private string m_sFrame;
		private int m_iStatusCode;
		private bool m_bCancel;

		public ADXIENavigateErrorEventArgs(object oPDisp, string sUrl, string sFrame, int iStatusCode, bool bCancel)
		{
			m_oPDisp = oPDisp;
			m_sUrl = sUrl;
			m_sFrame = sFrame;
			m_iStatusCode = iStatusCode;
			m_bCancel = bCancel;
		}

		public object PDisp
		{
			get { return m_oPDisp; }
		}

		public string Url
		{
			get { return m_sUrl; }
		}

		public string Frame
		{
			get { return m_sFrame; }
		}

		public int StatusCode
		{
			get { return m_iStatusCode; }
		}

		public bool Cancel
		{
			get { return m_bCancel; }
			set { m_bCancel = value; }
		}
	}
}
