using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ObroVik.IE
{
	public class Win32
	{
		public const int S_OK = 0;
		public const int S_FALSE = 1;
		public const int GWL_WNDPROC = -4;
		public const uint WM_NOTIFY = 0x004E;
		public const uint WM_NCDESTROY = 0x0082;
		public const uint TB_ADDBUTTONSW = 0x0444;
		public const int TBN_DROPDOWN = -710;
		public const int TBN_GETBUTTONINFO = -720;

		public enum WM
		{
			WM_SETFOCUS = 0x0007,
			WM_KEYDOWN = 0x0100,
			WM_CHAR = 0x0102,
			WM_LBUTTONDOWN = 0x0201,
			WM_RBUTTONDOWN = 0x0204,
			WM_PARENTNOTIFY = 0x0210
		}

		public delegate int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam);

		public delegate void SendAsyncProc(int hwnd, uint uMsg, uint dwData, int lResult);

		public delegate int WndProc(IntPtr hwnd, uint msg, uint wParam, int lParam);

		public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RECT(int iLeft, int iTop, int iRight, int iBottom)
			{
				left = iLeft;
				top = iTop;
				right = iRight;
				bottom = iBottom;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct TBBUTTON
		{
			public int iBitmap;
			public int idCommand;
			public byte fsState;
			public byte fsStyle;
			public byte bReserved0;
			public byte bReserved1;
			public int dwData;
			public int iString;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMTOOLBAR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
			public int iItem;
			public TBBUTTON tbButton;
			public int cchText;
			public IntPtr pszText;
			public RECT rcButton;
		}

		public static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		public static int GetCurrentThreadId()
		{
			if (IsWindows)
				return NativeGetCurrentThreadId();
			return Thread.CurrentThread.ManagedThreadId;
		}

		public static IntPtr GetParent(IntPtr hWnd)
		{
			if (IsWindows)
				return NativeGetParent(hWnd);
			Control oControl = Control.FromHandle(hWnd);
			if (oControl != null && oControl.Parent != null)
				return oControl.Parent.Handle;
			return IntPtr.Zero;
		}

		public static bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
		{
			if (IsWindows)
				return NativePostMessage(hWnd, Msg, wParam, lParam);
			Assembly oForms = typeof(Control).Assembly;
			Type oMsgType = oForms.GetType("System.Windows.Forms.Msg");
			MethodInfo oPost = oForms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(IntPtr), oMsgType, typeof(IntPtr), typeof(IntPtr) }, null);
			return (bool)oPost.Invoke(null, new object[] { hWnd, Enum.ToObject(oMsgType, Msg), wParam, lParam });
		}

		public static void DestroyNativeWindow(NativeWindow oWindow)
		{
			if (IsWindows)
				oWindow.DestroyHandle();
			else
				oWindow.ReleaseHandle();
		}

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
		private static extern int NativeGetCurrentThreadId();

		[DllImport("user32.dll", EntryPoint = "GetParent")]
		private static extern IntPtr NativeGetParent(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "PostMessage")]
		private static extern bool NativePostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool SendMessageCallback(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam, SendAsyncProc lpCallBack, int dwData);

		[DllImport("user32.dll")]
		public static extern int SetWindowsHookEx(int idHook, KeyboardHookProc lpfn, IntPtr hMod, int dwThreadId);

		[DllImport("user32.dll")]
		public static extern bool UnhookWindowsHookEx(int idHook);

		[DllImport("user32.dll")]
		public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

		[DllImport("user32.dll")]
		public static extern short GetKeyState(int nVirtKey);

		[DllImport("user32.dll")]
		public static extern int IsWindowVisible(IntPtr hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

		[DllImport("user32.dll")]
		public static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowsProc lpEnumFunc, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		[DllImport("user32.dll")]
		public static extern int CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint Msg, uint wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr GetFocus();

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr LoadLibrary(string lpFileName);
	}
}
