using System;
using System.Windows.Forms;

namespace ObroVik.IE
{
	public static class OBDELIXExceptionManager
	{
		public enum UserErrorDefaultButton
		{
			Default = 0
		}

		public static DialogResult ShowDialog(string sTitle, string sMessage, Exception oException, MessageBoxButtons eButtons, MessageBoxIcon eIcon, UserErrorDefaultButton eDefaultButton)
		{
			return MessageBox.Show(sMessage + Environment.NewLine + Environment.NewLine + "Details:" + Environment.NewLine + oException, sTitle, eButtons, eIcon);
		}
	}
}
