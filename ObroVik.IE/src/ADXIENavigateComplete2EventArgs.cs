using System;

namespace ObroVik.IE
{
	public class ADXIENavigateComplete2EventArgs : EventArgs
	{
		private object m_oPDisp;
		private string m_sUrl;

		public ADXIENavigateComplete2EventArgs(object oPDisp, string sUrl)
		{
			m_oPDisp = oPDisp;
			m_sUrl = sUrl;
		}

		public object PDisp
		{
			get { return m_oPDisp; }
		}

		public string Url
		{
			get { return m_sUrl; }
		}
	}
}
