using System;

namespace ObroVik.IE
{
	public class ADXIENewWindow3EventArgs : EventArgs
	{
		private object m_oPDisp;
		private bool m_bCancel;
		private ADXIENWMF m_eFlags;
		private string m_sUrlContext;
		private string m_sUrl;

		public ADXIENewWindow3EventArgs(object oPDisp, bool bCancel, ADXIENWMF eFlags, string sUrlContext, string sUrl)
		{
			m_oPDisp = oPDisp;
			m_bCancel = bCancel;
			m_eFlags = eFlags;
			m_sUrlContext = sUrlContext;
			m_sUrl = sUrl;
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

		public ADXIENWMF Flags
		{
			get { return m_eFlags; }
		}

		public string UrlContext
		{
			get { return m_sUrlContext; }
		}

		public string Url
		{
			get { return m_sUrl; }
		}
	}
}
