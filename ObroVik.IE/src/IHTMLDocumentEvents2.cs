using System;
using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ComImport, Guid("3050F613-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLDocumentEvents2
	{
		[DispId(-2147418102)]
		bool onhelp([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-600)]
		bool onclick([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-601)]
		bool ondblclick([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-602)]
		void onkeydown([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-604)]
		void onkeyup([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-603)]
		bool onkeypress([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-605)]
		void onmousedown([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-606)]
		void onmousemove([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-607)]
		void onmouseup([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418103)]
		void onmouseout([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418104)]
		void onmouseover([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-609)]
		void onreadystatechange([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418108)]
		bool onbeforeupdate([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418107)]
		void onafterupdate([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418106)]
		bool onrowexit([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418105)]
		void onrowenter([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418101)]
		bool ondragstart([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418100)]
		bool onselectstart([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418099)]
		bool onerrorupdate([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1023)]
		bool oncontextmenu([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1026)]
		bool onstop([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418080)]
		void onrowsdelete([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418079)]
		void onrowsinserted([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418078)]
		void oncellchange([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418093)]
		void onpropertychange([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418098)]
		void ondatasetchanged([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418097)]
		void ondataavailable([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418096)]
		void ondatasetcomplete([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1027)]
		void onbeforeeditfocus([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1037)]
		void onselectionchange([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1036)]
		bool oncontrolselect([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1033)]
		bool onmousewheel([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1048)]
		void onfocusin([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1049)]
		void onfocusout([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1044)]
		void onactivate([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1045)]
		void ondeactivate([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1047)]
		bool onbeforeactivate([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1034)]
		bool onbeforedeactivate([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);
	}
}
