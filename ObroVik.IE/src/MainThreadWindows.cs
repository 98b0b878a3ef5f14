using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace ObroVik.IE
{
	public class MainThreadWindows
	{
		public static Hashtable CurrentInstance = new Hashtable();

		public IntPtr lpSubClassID = IntPtr.Zero;

		private IntPtr m_hDirectUI = IntPtr.Zero;

		public IntPtr ConnectToMainWindow(IntPtr hMainWindow, int iNativeHandle, bool bTabbedBrowsing, bool bQuickTabs)
		{
			if (!bTabbedBrowsing || !bQuickTabs)
				return IntPtr.Zero;
			if (lpSubClassID == IntPtr.Zero)
			{
				lpSubClassID = Marshal.AllocHGlobal(8);
				Marshal.WriteInt32(lpSubClassID, 0);
			}
			Marshal.WriteInt32(lpSubClassID, 4, iNativeHandle);
			if (m_hDirectUI == IntPtr.Zero)
			{
				Win32.EnumChildWindows(hMainWindow, delegate(IntPtr hWnd, IntPtr lParam)
				{
					StringBuilder oClass = new StringBuilder(256);
					Win32.GetClassName(hWnd, oClass, oClass.Capacity);
					if (oClass.ToString().CompareOBDELIXStrings("DirectUIHWND"))
					{
						m_hDirectUI = hWnd;
						return false;
					}
					return true;
				}, IntPtr.Zero);
			}
			return m_hDirectUI;
		}
	}
}
