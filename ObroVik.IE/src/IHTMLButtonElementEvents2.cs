using System;
using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ComImport, Guid("3050F617-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLButtonElementEvents2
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

		[DispId(-2147418095)]
		void onfilterchange([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418094)]
		void onlosecapture([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1014)]
		void onscroll([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418111)]
		void onfocus([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418112)]
		void onblur([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1016)]
		void onresize([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418092)]
		bool ondrag([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418091)]
		void ondragend([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418090)]
		bool ondragenter([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418089)]
		bool ondragover([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418088)]
		void ondragleave([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418087)]
		bool ondrop([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418083)]
		bool onbeforecut([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418086)]
		bool oncut([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418082)]
		bool onbeforecopy([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418085)]
		bool oncopy([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418081)]
		bool onbeforepaste([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-2147418084)]
		bool onpaste([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(-609)]
		void onreadystatechange([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1030)]
		void onlayoutcomplete([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1031)]
		void onpage([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1042)]
		void onmouseenter([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1043)]
		void onmouseleave([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1035)]
		void onmove([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1038)]
		bool onmovestart([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1039)]
		void onmoveend([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1040)]
		bool onresizestart([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);

		[DispId(1041)]
		void onresizeend([MarshalAs(UnmanagedType.IDispatch)] object pEvtObj);
	}
}
