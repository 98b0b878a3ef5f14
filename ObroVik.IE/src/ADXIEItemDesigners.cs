using System.ComponentModel.Design;

namespace ObroVik.IE
{
	public class ADXIEBarItemDesigner : ComponentDesigner
	{
	}

	public class ADXIEContextMenuCommandItemDesigner : ComponentDesigner
	{
	}
}
