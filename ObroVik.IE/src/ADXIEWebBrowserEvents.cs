using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ADXIEWebBrowserEvents
	{
		[DispId(250)]
		void BeforeNavigate2([MarshalAs(UnmanagedType.IDispatch)] object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel);

		[DispId(268)]
		void ClientToHostWindow(ref int cx, ref int cy);

		[DispId(105)]
		void CommandStateChange(int command, bool enable);

		[DispId(259)]
		void DocumentComplete([MarshalAs(UnmanagedType.IDispatch)] object pDisp, ref object url);

		[DispId(106)]
		void DownloadBegin();

		[DispId(104)]
		void DownloadComplete();

		[DispId(270)]
		void FileDownload(bool bActiveDocument, ref bool cancel);

		[DispId(252)]
		void NavigateComplete2([MarshalAs(UnmanagedType.IDispatch)] object pDisp, ref object url);

		[DispId(271)]
		void NavigateError([MarshalAs(UnmanagedType.IDispatch)] object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel);

		[DispId(251)]
		void NewWindow2([MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, ref bool cancel);

		[DispId(273)]
		void NewWindow3([MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl);

		[DispId(258)]
		void OnFullScreen(bool fullScreen);

		[DispId(256)]
		void OnMenuBar(bool menuBar);

		[DispId(253)]
		void OnQuit();

		[DispId(257)]
		void OnStatusBar(bool statusBar);

		[DispId(260)]
		void OnTheaterMode(bool theaterMode);

		[DispId(255)]
		void OnToolBar(bool toolBar);

		[DispId(254)]
		void OnVisible(bool visible);

		[DispId(225)]
		void PrintTemplateInstantiation([MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		[DispId(226)]
		void PrintTemplateTeardown([MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		[DispId(272)]
		void PrivacyImpactedStateChange(bool bImpacted);

		[DispId(108)]
		void ProgressChange(int progress, int progressMax);

		[DispId(112)]
		void PropertyChange(string szProperty);

		[DispId(269)]
		void SetSecureLockIcon(int secureLockIcon);

		[DispId(102)]
		void StatusTextChange(string text);

		[DispId(113)]
		void TitleChange(string text);

		[DispId(227)]
		void UpdatePageStatus([MarshalAs(UnmanagedType.IDispatch)] object pDisp, ref object nPage, ref object fDone);

		[DispId(263)]
		void WindowClosing(bool isChildWindow, ref bool cancel);

		[DispId(267)]
		void WindowSetHeight(int height);

		[DispId(264)]
		void WindowSetLeft(int left);

		[DispId(262)]
		void WindowSetResizable(bool resizable);

		[DispId(265)]
		void WindowSetTop(int top);

		[DispId(266)]
		void WindowSetWidth(int width);

		[DispId(282)]
		void SetPhishingFilterStatus(int phishingFilterStatus);

		[DispId(283)]
		void WindowStateChanged(uint dwWindowStateFlags, uint dwValidFlagsMask);
	}
}
