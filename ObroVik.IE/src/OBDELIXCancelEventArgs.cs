using System.ComponentModel;

namespace ObroVik.IE
{
	public class OBDELIXCancelEventArgs : CancelEventArgs
	{
	}
}
