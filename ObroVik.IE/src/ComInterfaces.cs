using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ComImport, Guid("FC4801A3-2BA9-11CF-A229-00AA003D7352"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IObjectWithSite
	{
		void SetSite([MarshalAs(UnmanagedType.IUnknown)] object pUnkSite);

		void GetSite(ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvSite);
	}

	[ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IServiceProviderCOM
	{
		void QueryService(ref Guid guidService, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);
	}

	[ComImport, Guid("00000114-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleWindow
	{
		void GetWindow(out IntPtr phwnd);

		void ContextSensitiveHelp([MarshalAs(UnmanagedType.Bool)] bool fEnterMode);
	}

	[ComImport, Guid("EB0FE172-1A3A-11D0-89B3-00A0C90A90AC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDeskBand
	{
		void GetWindow(out IntPtr phwnd);

		void ContextSensitiveHelp([MarshalAs(UnmanagedType.Bool)] bool fEnterMode);

		void ShowDW([MarshalAs(UnmanagedType.Bool)] bool fShow);

		void CloseDW(int dwReserved);

		void ResizeBorderDW(IntPtr prcBorder, [MarshalAs(UnmanagedType.IUnknown)] object punkToolbarSite, [MarshalAs(UnmanagedType.Bool)] bool fReserved);

		void GetBandInfo(int dwBandID, int dwViewMode, ref DESKBANDINFO pdbi);
	}

	[ComImport, Guid("68284FAA-6A48-11D0-8C78-00C04FD918B4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInputObject
	{
		void UIActivateIO(int fActivate, ref MSG msg);

		[PreserveSig]
		int HasFocusIO();

		[PreserveSig]
		int TranslateAcceleratorIO(ref MSG msg);
	}

	[ComImport, Guid("F1DB8392-7331-11D0-8C99-00A0C92DBFE8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInputObjectSite
	{
		void OnFocusChangeIS([MarshalAs(UnmanagedType.IUnknown)] object punkObj, int fSetFocus);
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct MSG
	{
		public IntPtr hwnd;
		public int message;
		public int wParam;
		public int lParam;
		public int time;
		public int pt_x;
		public int pt_y;
	}

	[Flags]
	public enum DBIM : uint
	{
		MINSIZE = 0x0001,
		MAXSIZE = 0x0002,
		INTEGRAL = 0x0004,
		ACTUAL = 0x0008,
		TITLE = 0x0010,
		MODEFLAGS = 0x0020,
		BKCOLOR = 0x0040
	}

	[Flags]
	public enum DBIMF : uint
	{
		DBIMF_NORMAL = 0x0000,
		DBIMF_VARIABLEHEIGHT = 0x0008,
		DBIMF_DEBOSSED = 0x0020,
		DBIMF_BKCOLOR = 0x0040
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct DESKBANDINFO
	{
		public DBIM dwMask;
		public Point ptMinSize;
		public Point ptMaxSize;
		public Point ptIntegral;
		public Point ptActual;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string wszTitle;
		public DBIMF dwModeFlags;
		public int crBkgnd;
	}

	public static class ExplorerGUIDs
	{
		public static readonly Guid IID_IWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
		public static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
		public static readonly Guid IID_IShellBrowser = new Guid("000214E2-0000-0000-C000-000000000046");
		public static readonly Guid IID_IOleWindow = new Guid("00000114-0000-0000-C000-000000000046");
	}
}
