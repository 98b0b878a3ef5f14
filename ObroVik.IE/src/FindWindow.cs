using System;
using System.Collections;
using System.Text;

namespace ObroVik.IE
{
	public class FindWindow
	{
		private ArrayList m_oHandles = new ArrayList();
		private int m_iMaxCount;
		private string m_sClassName;
		private string m_sCaption;

		public FindWindow(IntPtr hParent, int iMaxCount, string sClassName, string sCaption)
		{
			m_iMaxCount = iMaxCount;
			m_sClassName = sClassName;
			m_sCaption = sCaption;
			if (hParent == IntPtr.Zero)
				Win32.EnumWindows(new Win32.EnumWindowsProc(OnWindow), IntPtr.Zero);
			else
				Win32.EnumChildWindows(hParent, new Win32.EnumWindowsProc(OnWindow), IntPtr.Zero);
		}

		public ArrayList Handles
		{
			get { return m_oHandles; }
		}

		private bool OnWindow(IntPtr hWnd, IntPtr lParam)
		{
			StringBuilder oText = new StringBuilder(256);
			if (m_sClassName != null)
			{
				Win32.GetClassName(hWnd, oText, oText.Capacity);
				if (!Globals.CompareOBDELIXStrings(oText.ToString(), m_sClassName))
					return true;
			}
			if (m_sCaption != null)
			{
				oText.Length = 0;
				Win32.GetWindowText(hWnd, oText, oText.Capacity);
				if (!Globals.CompareOBDELIXStrings(oText.ToString(), m_sCaption))
					return true;
			}
			m_oHandles.Add(hWnd);
			return m_iMaxCount <= 0 || m_oHandles.Count < m_iMaxCount;
		}
	}
}
