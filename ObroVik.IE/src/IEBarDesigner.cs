using System.Windows.Forms.Design;

namespace ObroVik.IE
{
	public class IEBarDesigner : DocumentDesigner
	{
	}
}
