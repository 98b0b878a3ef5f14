using System.Runtime.InteropServices;
using ObroVik.IE;

namespace ObroVik.IE.Tests
{
	/// <summary>The module's toolbar that is not marked LoadAtStartup.</summary>
	[Guid("C27F5B93-1E4A-4B6C-9D08-7A2E3F4B5C61"), ComVisible(true)]
	public class TestIdleToolbar : ADXIEToolbar
	{
	}
}
