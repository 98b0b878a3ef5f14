namespace ObroVik.IE
{
	public delegate void ADXIEBeforeNavigate2_EventHandler(ADXIEBeforeNavigate2EventArgs e);

	public delegate void ADXIEClientToHostWindow_EventHandler(ADXIEClientToHostWindowEventArgs e);

	public delegate void ADXIECommandStateChange_EventHandler(ADXIECommandStateChangeConstants command, bool enable);

	public delegate void ADXIEDocumentComplete_EventHandler(object pDisp, string url);

	public delegate void ADXIEDownloadBegin_EventHandler();

	public delegate void ADXIEDownloadComplete_EventHandler();

	public delegate void ADXIEFileDownload_EventHandler(ADXIEFileDownloadEventArgs e);

	public delegate void ADXIENavigateComplete2_EventHandler(ADXIENavigateComplete2EventArgs e);

	public delegate void ADXIENavigateError_EventHandler(ADXIENavigateErrorEventArgs e);

	public delegate void ADXIENewWindow2_EventHandler(ADXIENewWindow2EventArgs e);

	public delegate void ADXIENewWindow3_EventHandler(ADXIENewWindow3EventArgs e);

	public delegate void ADXIEOnFullScreen_EventHandler(bool fullScreen);

	public delegate void ADXIEOnMenuBar_EventHandler(bool menuBar);

	public delegate void ADXIEOnQuit_EventHandler();

	public delegate void ADXIEOnStatusBar_EventHandler(bool statusBar);

	public delegate void ADXIEOnTheaterMode_EventHandler(bool theaterMode);

	public delegate void ADXIEOnToolBar_EventHandler(bool toolBar);

	public delegate void ADXIEOnVisible_EventHandler(bool visible);

	public delegate void ADXIEPrintTemplateInstantiation_EventHandler(object pDisp);

	public delegate void ADXIEPrintTemplateTeardown_EventHandler(object pDisp);

	public delegate void ADXIEPrivacyImpactedStateChange_EventHandler(bool bImpacted);

	public delegate void ADXIEProgressChange_EventHandler(int progress, int progressMax);

	public delegate void ADXIEPropertyChange_EventHandler(string szProperty);

	public delegate void ADXIESetSecureLockIcon_EventHandler(ADXIESecureLockIconConstants secureLockIcon);

	public delegate void ADXIEStatusTextChange_EventHandler(string text);

	public delegate void ADXIETitleChange_EventHandler(string text);

	public delegate void ADXIEWindowClosing_EventHandler(ADXIEWindowClosingEventArgs e);

	public delegate void ADXIEWindowSetHeight_EventHandler(int height);

	public delegate void ADXIEWindowSetLeft_EventHandler(int left);

	public delegate void ADXIEWindowSetResizable_EventHandler(bool resizable);

	public delegate void ADXIEWindowSetTop_EventHandler(int top);

	public delegate void ADXIEWindowSetWidth_EventHandler(int width);

	public delegate void ADXIESetPhishingFilterStatus_EventHandler(int phishingFilterStatus);

	public delegate void ADXIEWindowStateChanged_EventHandler(ADXIEWindowState windowStateFlags, ADXIEWindowState validFlagsMask);

	public delegate void ADXIEConnect_EventHandler(object sender, int threadId);

	public delegate void ADXIESendMessage_EventHandler(ADXIESendMessageEventArgs e);

	public delegate void ADXIEError_EventHandler(ADXIEErrorEventArgs e);

	public delegate void ADXIETabChanging_EventHandler(object sender);

	public delegate void ADXIETabChanged_EventHandler(object sender, bool success);

	public delegate void ADXIEMenuItemClick_EventHandler(object sender, object htmlDoc);

	public delegate void ADXIEBeforeShow_EventHandler(object sender, ADXIEBeforeShowEventArgs e);

	public delegate void ADXIEBeforeHide_EventHandler(object sender, ADXIEBeforeHideEventArgs e);
}
