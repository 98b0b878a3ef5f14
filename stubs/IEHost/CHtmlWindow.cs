// Stands in for the browser's HTML window object that the menu script gets as
// external.menuArguments: the window of the page, with its document.
using System.Runtime.InteropServices;

namespace IEHost
{
	[Guid("7A0D4C21-93E8-4B6F-8C15-3E2F1A0B9D64"), ComVisible(true)]
	public class CHtmlWindow
	{
		private object m_oDocument;

		public CHtmlWindow(object oDocument)
		{
			m_oDocument = oDocument;
		}

		public object document
		{
			get { return m_oDocument; }
		}
	}
}
