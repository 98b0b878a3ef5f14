using System;

namespace ObroVik.IE
{
	public class ADXIEBeforeNavigate2EventArgs : EventArgs
	{
		private object m_oPDisp;
		private string m_sUrl;
		private int m_iFlags;
		private string m_sTargetFrameName;
		private object m_oPostData;
		private string m_sHeaders;
		private bool m_bCancel;

		public ADXIEBeforeNavigate2EventArgs(object oPDisp, object oUrl, int iFlags, string sTargetFrameName, object oPostData, string sHeaders, bool bCancel)
		{
			m_oPDisp = oPDisp;
			m_sUrl = Convert.ToString(oUrl);
			m_iFlags = iFlags;
			m_sTargetFrameName = sTargetFrameName;
			m_oPostData = oPostData;
			m_sHeaders = sHeaders;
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

		public int Flags
		{
			get { return m_iFlags; }
		}

		public string TargetFrameName
		{
			get { return m_sTargetFrameName; }
		}

		public object PostData
		{
			get { return m_oPostData; }
		}

		public string Headers
		{
			get { return m_sHeaders; }
		}

		public bool Cancel
		{
			get { return m_bCancel; }
			set { m_bCancel = value; }
		}
	}
}
