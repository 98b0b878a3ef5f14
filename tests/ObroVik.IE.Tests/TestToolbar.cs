using System.Runtime.InteropServices;
using ObroVik.IE;

namespace ObroVik.IE.Tests
{
	[Guid("9A4C1E27-63B0-4F8D-8E21-0D3C5B7A9F12"), ComVisible(true)]
	public class TestToolbar : ADXIEToolbar
	{
	}
}
