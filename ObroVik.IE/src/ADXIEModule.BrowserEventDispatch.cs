/*
 * Connects the browser's COM events and keyboard input to the module's own handlers. A message
 * hook, GetMsgProc2, turns a key press into text such as "Ctrl+Shift+A" and looks it up in
 * crlByShortcut. On a match it sends the shortcut's list index to nativeWindow, and
 * DoShortcutAction runs the shortcut found at such an index. The Do* methods each copy their
 * handler field, wrap the raw arguments, write changed ref values back and send handler exceptions
 * to DoError. InitEvents and the explicit event accessors keep m_aEventSinkHelpers, one sink
 * helper per subscription, advised on m_ConnectionPoint with stored cookies, and RemoveEvents and
 * the remove accessors unadvise them.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObroVik.IE;
using System.Windows.Forms;

namespace ObroVik.IE 
{	
	#region ADXIEModule
	public partial class ADXIEModule : System.ComponentModel.Component, IObjectWithSite, ObroVik.IE.ADXIEWebBrowserEvents_Event
	{
		#region GetMsgProc2
		/// <summary>
		/// Hook callback. It returns 1 without calling the next hook when ProcessKeys has handled
		/// the key, and otherwise chains to hostWndHook through CallNextHookEx.
		/// </summary>
		internal int GetMsgProc2(int nCode, IntPtr wParam, IntPtr lParam)
		{
			// A negative nCode is passed straight on without being inspected, following the Win32
			// hook convention.
			if (nCode < 0)
				return Win32.CallNextHookEx(hostWndHook, nCode, wParam, lParam);

			if (ProcessKeys(nCode, wParam, lParam))
				return 1;
			else
				return Win32.CallNextHookEx(hostWndHook, nCode, wParam, lParam);
		}

		/// <summary>
		/// Returns true only when the key maps to an enabled shortcut in crlByShortcut and a
		/// message carrying its index has been sent. Every other case returns false, including any
		/// exception swallowed by the empty catch, so GetMsgProc2 passes the message on.
		/// </summary>
		private bool ProcessKeys(int nCode, IntPtr wParam, IntPtr lParam)
		{
			try
			{
				// Only nCode 0 is handled, and both wParam (the key) and lParam (flag bits) must
				// be non-zero.
				if (nCode != 0 || wParam == IntPtr.Zero || lParam == IntPtr.Zero)
					return false;
				// newDown is bit 30 of lParam and newUp is bit 31, each as 0 or 1. For example,
				// lParam 0x40000001 gives newDown 1 and newUp 0, and a key with either bit set is
				// ignored below.
				uint newDown = (uint)(((lParam.ToInt32() & 0x40000000) >> 30));
				uint newUp = (uint)(((lParam.ToInt32() & 0x80000000L) >> 31));

				// Without a window handle there is nowhere to send the shortcut, so the key is
				// left to the rest of the hook chain.
				if (nativeWindow == null)
					return false;

				int key = wParam.ToInt32();
				if (nativeWindow.Handle.Equals(IntPtr.Zero))
					return false;

				// Each modifier counts as held when either of its two GetKeyState codes has bit
				// 256 set; the three flags feed TranslateToString.
				bool ctrl = (Win32.GetKeyState(162) & 256) == 256 || (Win32.GetKeyState(163) & 256) == 256;
				bool shift = (Win32.GetKeyState(160) & 256) == 256 || (Win32.GetKeyState(161) & 256) == 256;
				bool alt = (Win32.GetKeyState(164) & 256) == 256 || (Win32.GetKeyState(165) & 256) == 256;

				// A modifier key on its own never forms a shortcut.
				if (key == (int)Keys.ShiftKey || key == (int)Keys.ControlKey || key == (int)Keys.Menu || newDown != 0 || newUp != 0)
					return false;

				// crlByShortcut is searched with the TranslateToString text passed through
				// Globals.ToUpperOBDELIXString. For example, ctrl and shift held with key A give
				// "Ctrl+Shift+A".
				string idx = TranslateToString(ctrl, shift, alt, key);
				int keyIndex = crlByShortcut.IndexOfKey(Globals.ToUpperOBDELIXString(idx));
				// Fallback when the first lookup fails and the text contains "return": the
				// upper-cased text is tried again with "RETURN" replaced by "ENTER". So
				// "Ctrl+Return" can match an entry stored as "CTRL+ENTER".
				if (keyIndex == -1 && Globals.IndexOfOBDELIXString(idx, "return") > -1)
					keyIndex = crlByShortcut.IndexOfKey(Globals.ToUpperOBDELIXString(idx).Replace("RETURN", "ENTER"));

				if (keyIndex < 0)
					return false;

				// keyIndex is a position in the sorted list, so it also indexes GetValueList(). A
				// disabled shortcut returns false and lets the key continue through the hook
				// chain.
				ADXIEKeyboardShortcut keyShortcut = this.crlByShortcut.GetValueList()[keyIndex] as ADXIEKeyboardShortcut;
				if ((bool)keyShortcut.Enabled != true)
					return false;

				// The shortcut is not run here. Its index travels as wParam of message 256 to
				// nativeWindow via SendMessageCallback with sendAsyncProc, and returning true
				// makes GetMsgProc2 return 1.
				Win32.SendMessageCallback(nativeWindow.Handle, 256u, new IntPtr(keyIndex), IntPtr.Zero, sendAsyncProc, 0);
				return true;
			}
			catch 
			{
			}
			return false;
		}

		/// <summary>
		/// Builds the shortcut text in the fixed order Ctrl, Shift, Alt, followed by the Keys name
		/// of key. For example, ctrl and alt with Keys.F5 give "Ctrl+Alt+F5", and alt alone with
		/// Keys.X gives "Alt+X".
		/// </summary>
		private string TranslateToString(bool ctrl, bool shift, bool alt, int key)
		{
			string res = string.Empty;
			Keys k = (Keys)key;
			if (!ctrl && !shift && alt)
				res = "Alt" + '+' + k.ToString();
			else
			{
				if (ctrl) res += "Ctrl+";
				if (shift) res += "Shift+";
				if (alt) res += "Alt+";
				res += k.ToString();
			}
			return res;
		}

		/// <summary>
		/// Runs the shortcut at position index in crlByShortcut's value list; the index only points
		/// at the intended entry while the list holds the same entries as when it was computed. An
		/// out-of-range index, a null entry or a failure in DoAction is wrapped and sent to DoError
		/// rather than thrown.
		/// </summary>
		internal void DoShortcutAction(int index)
		{
			try
			{
				ADXIEKeyboardShortcut keyShortcut = this.crlByShortcut.GetValueList()[index] as ADXIEKeyboardShortcut;
				keyShortcut.DoAction();
			}
			catch (Exception ex)
			{
				DoError(this,  ADXIEExternalException.Wrap(ex));
			}
		}

		#endregion

        /// <summary>
        /// Raises onSendMessage with the message number and both parameters of msg. An exception
        /// from the handler is wrapped and passed to DoError.
        /// </summary>
        internal virtual void DoOnSendMessage(Message msg)
        {
            if (onSendMessage == null)
                return;
            try
            {
                ADXIESendMessageEventArgs ea = new ADXIESendMessageEventArgs(msg.Msg, msg.WParam, msg.LParam);
                onSendMessage(ea);
            }
            catch (Exception ex)
            {
				DoError(this, ADXIEExternalException.Wrap(ex));
            }
        }

        #region ADXIEWebBrowserEvents_Event
        /// <summary>
        /// Pattern shared by the Do* dispatchers. The handler field is copied to a local so the
        /// null check and the call use the same delegate even if it is unsubscribed in between. Ref
        /// arguments are written back after the handler so its changes reach the caller, and
        /// exceptions go to DoError instead of escaping to the COM caller.
        /// </summary>
        internal void DoBeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
        {
            ADXIEBeforeNavigate2_EventHandler handler = beforeNavigate2Handlers;
            if (handler == null)
                return;
            try
            {
				// A null or empty targetFrameName or headers becomes string.Empty. flags must hold
				// a boxed int and both of those arguments must be strings; otherwise the cast
				// throws, DoError receives the exception and no ref argument is changed.
				ADXIEBeforeNavigate2EventArgs ea = new ADXIEBeforeNavigate2EventArgs(pDisp, url, (int)flags, string.IsNullOrEmpty((string)targetFrameName) ? string.Empty : targetFrameName.ToString(), postData, string.IsNullOrEmpty((string)headers) ? string.Empty : headers.ToString(), cancel);
                handler(ea);

                // The handler may rewrite any argument, so all six are copied back, including a
                // cancel it set.
                url = ea.Url;
				flags = ea.Flags;
                targetFrameName = ea.TargetFrameName;
                postData = ea.PostData;
                headers = ea.Headers;
                cancel = ea.Cancel;
            }
            catch (Exception ex)
            {
                DoError(this, ADXIEExternalException.Wrap(ex));
            }
        }
        /// <summary>
        /// Lets the handler adjust the proposed size. cx and cy are replaced with the args' values,
        /// so an args object the handler leaves untouched returns them as passed.
        /// </summary>
        internal void DoClientToHostWindow(ref int cx, ref int cy)
        {
            ADXIEClientToHostWindow_EventHandler handler = clientToHostWindow;
            if (handler == null)
                return;
            try
			{
				ADXIEClientToHostWindowEventArgs ea = new ADXIEClientToHostWindowEventArgs(cx, cy);
                handler(ea);

                cx = ea.Cx;
                cy = ea.Cy;
            }
            catch (Exception ex)
            {
                DoError(this, ADXIEExternalException.Wrap(ex));
            }
        }
        /// <summary>
        /// command is cast to ADXIECommandStateChangeConstants with no range check, so any int
        /// reaches the handler.
        /// </summary>
        internal void DoCommandStateChange(int command, bool enable)
        {
            ADXIECommandStateChange_EventHandler handler = commandStateChange;
            if (handler == null)
                return;
			try
			{
				handler((ADXIECommandStateChangeConstants)command, enable);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
        }
        /// <summary>
        /// A null or empty url reaches the handler as string.Empty. The ref url itself is never
        /// changed here.
        /// </summary>
        internal void DoDocumentComplete(object pDisp, ref object url)
        {
            ADXIEDocumentComplete_EventHandler handler = documentComplete;
            if (handler == null)
                return;
			try
			{
				handler(pDisp, string.IsNullOrEmpty((string) url) ? string.Empty : url.ToString());
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// Parameterless notification; nothing is written back.
		/// </summary>
		internal void DoDownloadBegin()
		{
			ADXIEDownloadBegin_EventHandler handler = downloadBegin;
			if (handler == null)
				return;
			try
			{
				handler();
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoDownloadComplete()
		{
			ADXIEDownloadComplete_EventHandler handler = downloadComplete;
			if (handler == null)
				return;
			try
			{
				handler();
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// Only cancel is written back, so a handler can stop the download but cannot change
		/// bActiveDocument.
		/// </summary>
		internal void DoFileDownload(bool bActiveDocument, ref bool cancel)
		{
			ADXIEFileDownload_EventHandler handler = fileDownload;
			if (handler == null)
				return;
			try
			{
				ADXIEFileDownloadEventArgs ea = new ADXIEFileDownloadEventArgs(bActiveDocument, cancel);
				handler(ea);

				cancel = ea.Cancel;
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// The handler may replace the url, and its value is written back to the caller.
		/// </summary>
		internal void DoNavigateComplete2(object pDisp, ref object url)
		{
			ADXIENavigateComplete2_EventHandler handler = navigateComplete2;
			if (handler == null)
				return;
			try
			{
				ADXIENavigateComplete2EventArgs ea = new ADXIENavigateComplete2EventArgs(pDisp, string.IsNullOrEmpty((string)url) ? string.Empty : url.ToString());
				handler(ea);
				
				url = ea.Url;
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// url and frame become string.Empty when null or empty, and statusCode goes through
		/// Convert.ToInt32, which turns null into 0. Only cancel is written back; url, frame and
		/// statusCode keep their values.
		/// </summary>
		internal void DoNavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
		{
			ADXIENavigateError_EventHandler handler = navigateError;
			if (handler == null)
				return;
			try
			{
				ADXIENavigateErrorEventArgs ea = new ADXIENavigateErrorEventArgs(pDisp, string.IsNullOrEmpty((string)url) ? string.Empty : url.ToString(), string.IsNullOrEmpty((string)frame) ? string.Empty : frame.ToString(), Convert.ToInt32(statusCode), cancel);
				handler(ea);
				
				cancel = ea.Cancel;
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// The handler can supply a different window object through PDisp and can set Cancel; both
		/// are written back.
		/// </summary>
		internal void DoNewWindow2(ref object ppDisp, ref bool cancel)
		{
			ADXIENewWindow2_EventHandler handler = newWindow2;
			if (handler == null)
				return;
			try
			{
				ADXIENewWindow2EventArgs ea = new ADXIENewWindow2EventArgs(ppDisp, cancel);
				handler(ea);

                ppDisp = ea.PDisp;
				cancel = ea.Cancel;
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoNewWindow3(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
		{
			ADXIENewWindow3_EventHandler handler = newWindow3;
			if (handler == null)
				return;
			try
			{
				// dwFlags is reinterpreted as int before becoming ADXIENWMF, so a value above
				// int.MaxValue becomes a negative enum value. The two URL strings are passed as
				// they arrive.
				ADXIENewWindow3EventArgs ea = new ADXIENewWindow3EventArgs(ppDisp, cancel, (ADXIENWMF)(int)dwFlags, bstrUrlContext, bstrUrl);
				handler(ea);

				ppDisp = ea.PDisp;
				cancel = ea.Cancel;
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// DoOnFullScreen, DoOnMenuBar, DoOnStatusBar, DoOnTheaterMode, DoOnToolBar and DoOnVisible
		/// each forward one bool and write nothing back.
		/// </summary>
		internal void DoOnFullScreen(bool fullScreen)
		{
			ADXIEOnFullScreen_EventHandler handler = onFullScreen;
			if (handler == null)
				return;
			try
			{
				handler(fullScreen);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoOnMenuBar(bool menuBar)
		{
			ADXIEOnMenuBar_EventHandler handler = onMenuBar;
			if (handler == null)
				return;
			try
			{
				handler(menuBar);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// Unlike the other dispatchers, this reads onQuit directly. It calls RemoveEvents whether
		/// or not a handler is set and whether or not the handler throws, so the sinks are
		/// unadvised whenever this method runs.
		/// </summary>
		internal void DoOnQuit()
		{
			if (onQuit != null)
			{
				try
				{
					onQuit();
				}
				catch (Exception ex)
				{
					DoError(this, ADXIEExternalException.Wrap(ex));
				}
			}
			RemoveEvents();
		}
		internal void DoOnStatusBar(bool statusBar)
		{
			ADXIEOnStatusBar_EventHandler handler = onStatusBar;
			if (handler == null)
				return;
			try
			{
				handler(statusBar);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoOnTheaterMode(bool theaterMode)
		{
			ADXIEOnTheaterMode_EventHandler handler = onTheaterMode;
			if (handler == null)
				return;
			try
			{
				handler(theaterMode);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoOnToolBar(bool toolBar)
		{
			ADXIEOnToolBar_EventHandler handler = onToolBar;
			if (handler == null)
				return;
			try
			{
				handler(toolBar);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoOnVisible(bool visible)
		{
			ADXIEOnVisible_EventHandler handler = onVisible;
			if (handler == null)
				return;
			try
			{
				handler(visible);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// pDisp is passed to the handler unchanged; the teardown dispatcher below does the same.
		/// </summary>
		internal void DoPrintTemplateInstantiation(object pDisp)
		{
			ADXIEPrintTemplateInstantiation_EventHandler handler = printTemplateInstantiation;
			if (handler == null)
				return;
			try
			{
				handler(pDisp);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoPrintTemplateTeardown(object pDisp)
		{
			ADXIEPrintTemplateTeardown_EventHandler handler = printTemplateTeardown;
			if (handler == null)
				return;
			try
			{
				handler(pDisp);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}

		internal void DoPrivacyImpactedStateChange(bool bImpacted)
		{
			ADXIEPrivacyImpactedStateChange_EventHandler handler = privacyImpactedStateChange;
			if (handler == null)
				return;
			try
			{
				handler(bImpacted);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// Both values are forwarded as received, with no check that progress stays within
		/// progressMax.
		/// </summary>
		internal void DoProgressChange(int progress, int progressMax)
		{
			ADXIEProgressChange_EventHandler handler = progressChange;
			if (handler == null)
				return;
			try
			{
				handler(progress, progressMax);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// szProperty is passed through as is, including null.
		/// </summary>
		internal void DoPropertyChange(string szProperty)
		{
			ADXIEPropertyChange_EventHandler handler = propertyChange;
			if (handler == null)
				return;
			try
			{
				handler(szProperty);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// The int is cast to ADXIESecureLockIconConstants without a range check.
		/// </summary>
		internal void DoSetSecureLockIcon(int secureLockIcon)
		{
			ADXIESetSecureLockIcon_EventHandler handler = setSecureLockIcon;
			if (handler == null)
				return;
			try
			{
				handler((ADXIESecureLockIconConstants)secureLockIcon);
		}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoStatusTextChange(string text)
		{
			ADXIEStatusTextChange_EventHandler handler = statusTextChange;
			if (handler == null)
				return;
			try
			{
				handler(text);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoTitleChange(string text)
		{
			ADXIETitleChange_EventHandler handler = titleChange;
			if (handler == null)
				return;
			try
			{
				handler(text);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoUpdatePageStatus(object pDisp, ref object nPage, ref object fDone)
		{
			return;
		}
		/// <summary>
		/// Only cancel is written back, replaced with the Cancel value the handler left in the
		/// args.
		/// </summary>
		internal void DoWindowClosing(bool isChildWindow, ref bool cancel)
		{
			ADXIEWindowClosing_EventHandler handler = windowClosing;
			if (handler == null)
				return;
			try
			{
				ADXIEWindowClosingEventArgs ea = new ADXIEWindowClosingEventArgs(isChildWindow, cancel);
				handler(ea);

				cancel = ea.Cancel;
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// DoWindowSetHeight, DoWindowSetLeft, DoWindowSetTop and DoWindowSetWidth forward the
		/// requested value unchanged and return nothing.
		/// </summary>
		internal void DoWindowSetHeight(int height)
		{
			ADXIEWindowSetHeight_EventHandler handler = windowSetHeight;
			if (handler == null)
				return;
			try
			{
				handler(height);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoWindowSetLeft(int left)
		{
			ADXIEWindowSetLeft_EventHandler handler = windowSetLeft;
			if (handler == null)
				return;
			try
			{
				handler(left);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// resizable is forwarded as received.
		/// </summary>
		internal void DoWindowSetResizable(bool resizable)
		{
			ADXIEWindowSetResizable_EventHandler handler = windowSetResizable;
			if (handler == null)
				return;
			try
			{
				handler(resizable);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoWindowSetTop(int top)
		{
			ADXIEWindowSetTop_EventHandler handler = windowSetTop;
			if (handler == null)
				return;
			try
			{
				handler(top);
		}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		internal void DoWindowSetWidth(int width)
		{
			ADXIEWindowSetWidth_EventHandler handler = windowSetWidth;
			if (handler == null)
				return;
			try
			{
				handler(width);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// phishingFilterStatus reaches the handler as a plain int, with no enum cast.
		/// </summary>
		internal void DoSetPhishingFilterStatus(int phishingFilterStatus)
		{
			ADXIESetPhishingFilterStatus_EventHandler handler = setPhishingFilterStatus;
			if (handler == null)
				return;
			try
			{
				handler(phishingFilterStatus);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// Both masks are cast through int, so a value above int.MaxValue reaches the handler as a
		/// negative ADXIEWindowState.
		/// </summary>
		internal void DoWindowStateChanged(uint dwWindowStateFlags, uint dwValidFlagsMask)
		{
			ADXIEWindowStateChanged_EventHandler handler = windowStateChanged;
			if (handler == null)
				return;
			try
			{
				handler((ADXIEWindowState)(int)dwWindowStateFlags, (ADXIEWindowState)(int)dwValidFlagsMask);
			}
			catch (Exception ex)
			{
				DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		#endregion

		/// <summary>
		/// Attaches the module to the host's event source. hostObj must implement
		/// IConnectionPointContainer or the cast throws, and m_aEventSinkHelpers must be non-null.
		/// The connection point is looked up with the interface id built from the 16-byte array; if
		/// none is found, nothing is advised.
		/// </summary>
		void InitEvents(object hostObj)
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint conPoint = null;
			byte[] iidWebBrowserEvents2 = new byte[] { 0xA0, 0x15, 0xA7, 0x34, 0x87, 0x65, 0xD0, 0x11, 0x92, 0x4A, 0x00, 0x20, 0xAF, 0xC7, 0xAC, 0x4D };

			Guid iid = new Guid(iidWebBrowserEvents2);
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)hostObj;

			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out conPoint);
			this.m_ConnectionPoint = conPoint;

			if (this.m_ConnectionPoint != null)
			{
				// A helper wired to DoOnQuit and ADXIEModule_DocumentComplete is appended. Then
				// every helper in the list is advised, including helpers that the add accessors
				// stored earlier while m_ConnectionPoint was null.
				ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper t = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
				t.m_OnQuitDelegate = new ObroVik.IE.ADXIEOnQuitEventHandler_Internal(this.DoOnQuit);
				t.m_DocumentCompleteDelegate = new ObroVik.IE.ADXIEDocumentCompleteEventHandler_Internal(this.ADXIEModule_DocumentComplete);
				this.m_aEventSinkHelpers.Add(t);

				// The do-while runs at least once, which holds because the list has just gained an
				// entry. Each cookie is stored on its helper so Unadvise can find it later.
				int dwCookie = 0;
				int i = 0;
				int len = this.m_aEventSinkHelpers.Count;
				do
				{
					dwCookie = 0;
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];
					this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					i++;
				} while (i < len);
			}
		}

		/// <summary>
		/// Unadvises each helper by its stored cookie, swallowing per-helper failures so one bad
		/// cookie does not stop the rest. It then releases the connection point, and does nothing
		/// at all when there is none.
		/// </summary>
		void RemoveEvents()
		{
			if (this.m_ConnectionPoint != null)
			{
				int i = 0;
				int len = this.m_aEventSinkHelpers.Count;
				if (len > 0)
				{
					do
					{
						try
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						}
						catch
						{
						}
						i++;
					} while (i < len);
				}
				MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
			}
		}

		#region Events: ADXIEWebBrowserEvents_Event

		/// <summary>
		/// Each subscription gets its own sink helper holding only this delegate. If
		/// m_ConnectionPoint exists, the helper is advised at once; otherwise it waits in the list
		/// for InitEvents. Once the list has been set to null, adding does nothing.
		/// </summary>
		event ObroVik.IE.ADXIEBeforeNavigate2EventHandler_Internal ObroVik.IE.ADXIEWebBrowserEvents_Event.BeforeNavigate2
		{
			add
			{
				if (this.m_aEventSinkHelpers != null)
				{
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
					sinkHelper.m_BeforeNavigate2Delegate = value;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					if (this.m_ConnectionPoint != null)
					{
						int dwCookie = 0;
						this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
						sinkHelper.m_dwCookie = dwCookie;
					}
				}
			}
			// Removes the first helper whose delegate equals value and unadvises it by its cookie.
			// len is the count before removal: with more than one helper of any kind the search
			// stops there. If it was the only helper, the connection point is released and both
			// fields are set to null.
			remove
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int i = 0;
					int len = this.m_aEventSinkHelpers.Count;
					if (len > 0)
					{
						do
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];

							// Helpers created for other events leave this field null and are
							// skipped.
							if (sinkHelper.m_BeforeNavigate2Delegate != null && sinkHelper.m_BeforeNavigate2Delegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (len > 1)
									break;
								MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							i++;
						} while (i < len);
					}
				}
			}
		}

		/// <summary>
		/// Same add and remove scheme as BeforeNavigate2, matching on m_ClientToHostWindowDelegate.
		/// </summary>
		event ObroVik.IE.ADXIEClientToHostWindowEventHandler_Internal ObroVik.IE.ADXIEWebBrowserEvents_Event.ClientToHostWindow
		{
			add
			{
				if (this.m_aEventSinkHelpers != null)
				{
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
					sinkHelper.m_ClientToHostWindowDelegate = value;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					if (this.m_ConnectionPoint != null)
					{
						int dwCookie = 0;
						this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
						sinkHelper.m_dwCookie = dwCookie;
					}
				}
			}
			remove
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int i = 0;
					int len = this.m_aEventSinkHelpers.Count;
					if (len > 0)
					{
						do
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];

							if (sinkHelper.m_ClientToHostWindowDelegate != null && sinkHelper.m_ClientToHostWindowDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (len > 1)
									break;
								MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							i++;
						} while (i < len);
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, matching on m_CommandStateChangeDelegate. The release on removal depends on
		/// the total helper count, not on how many CommandStateChange subscribers remain.
		/// </summary>
		event ObroVik.IE.ADXIECommandStateChangeEventHandler_Internal ObroVik.IE.ADXIEWebBrowserEvents_Event.CommandStateChange
		{
			add
			{
				if (this.m_aEventSinkHelpers != null)
				{
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
					sinkHelper.m_CommandStateChangeDelegate = value;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					if (this.m_ConnectionPoint != null)
					{
						int dwCookie = 0;
						this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
						sinkHelper.m_dwCookie = dwCookie;
					}
				}
			}
			remove
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int i = 0;
					int len = this.m_aEventSinkHelpers.Count;
					if (len > 0)
					{
						do
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];

							if (sinkHelper.m_CommandStateChangeDelegate != null && sinkHelper.m_CommandStateChangeDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (len > 1)
									break;
								MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							i++;
						} while (i < len);
					}
				}
			}
		}

		/// <summary>
		/// A subscriber here gets its own helper, separate from the one InitEvents wires to
		/// ADXIEModule_DocumentComplete. While that helper is in the list, len stays above 1, so
		/// removing a subscriber does not release the connection point.
		/// </summary>
		event ObroVik.IE.ADXIEDocumentCompleteEventHandler_Internal ObroVik.IE.ADXIEWebBrowserEvents_Event.DocumentComplete
		{
			add
			{
				if (this.m_aEventSinkHelpers != null)
				{
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
					sinkHelper.m_DocumentCompleteDelegate = value;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					if (this.m_ConnectionPoint != null)
					{
						int dwCookie = 0;
						this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
						sinkHelper.m_dwCookie = dwCookie;
					}
				}
			}
			remove
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int i = 0;
					int len = this.m_aEventSinkHelpers.Count;
					if (len > 0)
					{
						do
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];

							if (sinkHelper.m_DocumentCompleteDelegate != null && sinkHelper.m_DocumentCompleteDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (len > 1)
									break;
								MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							i++;
						} while (i < len);
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, matching on m_DownloadBeginDelegate.
		/// </summary>
		event ObroVik.IE.ADXIEDownloadBeginEventHandler_Internal ObroVik.IE.ADXIEWebBrowserEvents_Event.DownloadBegin
		{
			add
			{
				if (this.m_aEventSinkHelpers != null)
				{
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
					sinkHelper.m_DownloadBeginDelegate = value;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					if (this.m_ConnectionPoint != null)
					{
						int dwCookie = 0;
						this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
						sinkHelper.m_dwCookie = dwCookie;
					}
				}
			}
			remove
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int i = 0;
					int len = this.m_aEventSinkHelpers.Count;
					if (len > 0)
					{
						do
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];

							if (sinkHelper.m_DownloadBeginDelegate != null && sinkHelper.m_DownloadBeginDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (len > 1)
									break;
								MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							i++;
						} while (i < len);
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, matching on m_DownloadCompleteDelegate.
		/// </summary>
		event ObroVik.IE.ADXIEDownloadCompleteEventHandler_Internal ObroVik.IE.ADXIEWebBrowserEvents_Event.DownloadComplete
		{
			add
			{
				if (this.m_aEventSinkHelpers != null)
				{
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
					sinkHelper.m_DownloadCompleteDelegate = value;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					if (this.m_ConnectionPoint != null)
					{
						int dwCookie = 0;
						this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
						sinkHelper.m_dwCookie = dwCookie;
					}
				}
			}
			remove
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int i = 0;
					int len = this.m_aEventSinkHelpers.Count;
					if (len > 0)
					{
						do
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];

							if (sinkHelper.m_DownloadCompleteDelegate != null && sinkHelper.m_DownloadCompleteDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (len > 1)
									break;
								MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							i++;
						} while (i < len);
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, matching on m_FileDownloadDelegate. As with the other accessors, a
		/// subscriber added after the list became null is silently ignored.
		/// </summary>
		event ObroVik.IE.ADXIEFileDownloadEventHandler_Internal ObroVik.IE.ADXIEWebBrowserEvents_Event.FileDownload
		{
			add
			{
				if (this.m_aEventSinkHelpers != null)
				{
					ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
					sinkHelper.m_FileDownloadDelegate = value;
					this.m_aEventSinkHelpers.Add(sinkHelper);
					if (this.m_ConnectionPoint != null)
					{
						int dwCookie = 0;
						this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
						sinkHelper.m_dwCookie = dwCookie;
					}
				}
			}
			remove
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int i = 0;
					int len = this.m_aEventSinkHelpers.Count;
					if (len > 0)
					{
						do
						{
							ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper sinkHelper = (ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper)this.m_aEventSinkHelpers[i];

							if (sinkHelper.m_FileDownloadDelegate != null && sinkHelper.m_FileDownloadDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (len > 1)
									break;
								MarshalEx.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							i++;
						} while (i < len);
					}
				}
			}
		}

		#endregion
	}
	#endregion
}
