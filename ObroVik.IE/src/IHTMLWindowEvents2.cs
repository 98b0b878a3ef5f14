using System;
using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ComImport, Guid("3050F625-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLWindowEvents2
	{
		[DispId(1003)]
		void onload([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1008)]
		void onunload([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418102)]
		bool onhelp([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418111)]
		void onfocus([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418112)]
		void onblur([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1002)]
		void onerror(string description, string url, int line);

		[DispId(1016)]
		void onresize([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1014)]
		void onscroll([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1017)]
		void onbeforeunload([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1024)]
		void onbeforeprint([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1025)]
		void onafterprint([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);
	}
}
