using System.Collections;
using System.Runtime.InteropServices;
using ObroVik.IE;

namespace ObroVik.IE.Tests
{
	[Guid("E4D02A6B-8F31-4C7E-B5A9-61C2D3E4F508"), ComVisible(true)]
	public class TestBar : ADXIEBar
	{
		public ArrayList Calls = new ArrayList();

		public TestBar()
		{
			OnConnect += (oSender, iThread) => Calls.Add("OnConnect");
			OnBeforeShow += (oSender, oArgs) => Calls.Add("OnBeforeShow");
		}
	}
}
