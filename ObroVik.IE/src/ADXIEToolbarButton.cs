using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	[ComVisible(false)]
	public sealed class ADXIEToolbarButton : ADXIEToolbarControl
	{
	}
}
