namespace ObroVik.IE
{
	public delegate void ADXIEBeforeNavigate2EventHandler_Internal(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel);

	public delegate void ADXIEClientToHostWindowEventHandler_Internal(ref int cx, ref int cy);

	public delegate void ADXIECommandStateChangeEventHandler_Internal(int command, bool enable);

	public delegate void ADXIEDocumentCompleteEventHandler_Internal(object pDisp, ref object url);

	public delegate void ADXIEDownloadBeginEventHandler_Internal();

	public delegate void ADXIEDownloadCompleteEventHandler_Internal();

	public delegate void ADXIEFileDownloadEventHandler_Internal(bool bActiveDocument, ref bool cancel);

	public delegate void ADXIENavigateComplete2EventHandler_Internal(object pDisp, ref object url);

	public delegate void ADXIENavigateErrorEventHandler_Internal(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel);

	public delegate void ADXIENewWindow2EventHandler_Internal(ref object ppDisp, ref bool cancel);

	public delegate void ADXIENewWindow3EventHandler_Internal(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl);

	public delegate void ADXIEOnFullScreenEventHandler_Internal(bool fullScreen);

	public delegate void ADXIEOnMenuBarEventHandler_Internal(bool menuBar);

	public delegate void ADXIEOnQuitEventHandler_Internal();

	public delegate void ADXIEOnStatusBarEventHandler_Internal(bool statusBar);

	public delegate void ADXIEOnTheaterModeEventHandler_Internal(bool theaterMode);

	public delegate void ADXIEOnToolBarEventHandler_Internal(bool toolBar);

	public delegate void ADXIEOnVisibleEventHandler_Internal(bool visible);

	public delegate void ADXIEPrintTemplateInstantiationEventHandler_Internal(object pDisp);

	public delegate void ADXIEPrintTemplateTeardownEventHandler_Internal(object pDisp);

	public delegate void ADXIEPrivacyImpactedStateChangeEventHandler_Internal(bool bImpacted);

	public delegate void ADXIEProgressChangeEventHandler_Internal(int progress, int progressMax);

	public delegate void ADXIEPropertyChangeEventHandler_Internal(string szProperty);

	public delegate void ADXIESetSecureLockIconEventHandler_Internal(int secureLockIcon);

	public delegate void ADXIEStatusTextChangeEventHandler_Internal(string text);

	public delegate void ADXIETitleChangeEventHandler_Internal(string text);

	public delegate void ADXIEUpdatePageStatusEventHandler_Internal(object pDisp, ref object nPage, ref object fDone);

	public delegate void ADXIEWindowClosingEventHandler_Internal(bool isChildWindow, ref bool cancel);

	public delegate void ADXIEWindowSetHeightEventHandler_Internal(int height);

	public delegate void ADXIEWindowSetLeftEventHandler_Internal(int left);

	public delegate void ADXIEWindowSetResizableEventHandler_Internal(bool resizable);

	public delegate void ADXIEWindowSetTopEventHandler_Internal(int top);

	public delegate void ADXIEWindowSetWidthEventHandler_Internal(int width);

	public delegate void ADXIESetPhishingFilterStatusEventHandler_Internal(int phishingFilterStatus);

	public delegate void ADXIEWindowStateChangedEventHandler_Internal(uint dwWindowStateFlags, uint dwValidFlagsMask);
}
