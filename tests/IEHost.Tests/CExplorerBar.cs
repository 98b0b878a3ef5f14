using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObroVik.IE;

namespace IEHost.Tests
{
	/// <summary>The explorer bar of CBarModule: what the framework called on it, in order.</summary>
	[Guid("A83F0C61-5E29-4B7D-9D14-2E6B7F0C8A35"), ComVisible(true)]
	public class CExplorerBar : ADXIEBar
	{
		public List<string> aCalls = new List<string>();

		public CExplorerBar()
		{
			OnConnect += (oSender, iThread) => aCalls.Add("OnConnect");
			OnBeforeShow += (oSender, oArgs) => aCalls.Add("OnBeforeShow");
		}
	}
}
