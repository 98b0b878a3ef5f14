using System;

namespace ObroVik.IE
{
	public class ADXIEFileDownloadEventArgs : EventArgs
	{
		private bool m_bActiveDocument;
		private bool m_bCancel;

		public ADXIEFileDownloadEventArgs(bool bActiveDocument, bool bCancel)
		{
			m_bActiveDocument = bActiveDocument;
			m_bCancel = bCancel;
		}

		public bool ActiveDocument
		{
			get { return m_bActiveDocument; }
		}

		public bool Cancel
		{
			get { return m_bCancel; }
			set { m_bCancel = value; }
		}
	}
}
