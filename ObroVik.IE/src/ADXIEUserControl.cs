using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace ObroVik.IE
{
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ADXIEUserControl : UserControl
	{
		internal object ieObj;
		internal InternalMessaging nativeWindow;
		internal bool inShowBrowserBar;
		internal SortedList shortcuts = new SortedList();
		internal Win32.KeyboardHookProc keyboardProc1;
		internal Win32.KeyboardHookProc keyboardProc2;
		internal Win32.SendAsyncProc sendAsyncProc;
		internal int hostWndHook;
		internal int currentWndHook;
		internal IntPtr hThemeModule = IntPtr.Zero;
		private IConnectionPoint m_oConnectionPoint;
		private int m_iCookie;

		public ADXIEUserControl()
		{
			if (Win32.IsWindows)
				hThemeModule = Win32.LoadLibrary("uxtheme.dll");
		}

		[Browsable(false)]
		public IntPtr NativeWindowHandle
		{
			get
			{
				lock (this)
				{
					if (nativeWindow != null)
						return nativeWindow.Handle;
				}
				return IntPtr.Zero;
			}
		}

		[DllImport("uxtheme.dll")]
		internal static extern bool IsThemeActive();

		[DllImport("uxtheme.dll")]
		internal static extern int DrawThemeParentBackground(IntPtr hWnd, IntPtr hDC, ref Win32.RECT prc);

		internal void InitEvents(object oBrowser)
		{
			IConnectionPointContainer oContainer = (IConnectionPointContainer)oBrowser;
			Guid oIid = typeof(ADXIEWebBrowserEvents).GUID;
			oContainer.FindConnectionPoint(ref oIid, out m_oConnectionPoint);
			if (m_oConnectionPoint != null)
			{
				ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper oSink = new ADXIEModule.ADXIEWebBrowserEvents2_SinkHelper();
				oSink.m_BeforeNavigate2Delegate = new ADXIEBeforeNavigate2EventHandler_Internal(DoBeforeNavigate2);
				oSink.m_NavigateComplete2Delegate = new ADXIENavigateComplete2EventHandler_Internal(DoNavigateComplete2);
				oSink.m_DocumentCompleteDelegate = new ADXIEDocumentCompleteEventHandler_Internal(DoDocumentComplete);
				oSink.m_OnQuitDelegate = new ADXIEOnQuitEventHandler_Internal(RemoveEvents);
				m_oConnectionPoint.Advise(oSink, out m_iCookie);
			}
		}

		internal void RemoveEvents()
		{
			if (m_oConnectionPoint != null)
			{
				m_oConnectionPoint.Unadvise(m_iCookie);
				MarshalEx.ReleaseComObject(m_oConnectionPoint);
				m_oConnectionPoint = null;
			}
		}

		internal void DoShowBrowserBar(bool bShow)
		{
			if (ieObj == null)
				return;
			inShowBrowserBar = true;
			try
			{
				ieObj.GetType().InvokeMember("ShowBrowserBar", BindingFlags.InvokeMethod, null, ieObj, new object[] { GetType().GUID.ToString("B"), bShow, null });
			}
			finally
			{
				inShowBrowserBar = false;
			}
		}

		internal int GetMsgProc1(int nCode, IntPtr wParam, IntPtr lParam)
		{
			if (nCode >= 0 && ProcessKeys(nCode, wParam, lParam))
				return 1;
			return Win32.CallNextHookEx(currentWndHook, nCode, wParam, lParam);
		}

		internal int GetMsgProc2(int nCode, IntPtr wParam, IntPtr lParam)
		{
			if (nCode >= 0 && ProcessKeys(nCode, wParam, lParam))
				return 1;
			return Win32.CallNextHookEx(hostWndHook, nCode, wParam, lParam);
		}

		internal void SendAsyncProcHandler(int hwnd, uint uMsg, uint dwData, int lResult)
		{
		}

		private bool ProcessKeys(int nCode, IntPtr wParam, IntPtr lParam)
		{
			try
			{
				if (nCode != 0 || nativeWindow == null || (lParam.ToInt64() & 0xC0000000L) != 0)
					return false;
				int iKey = wParam.ToInt32();
				if (iKey == (int)Keys.ShiftKey || iKey == (int)Keys.ControlKey || iKey == (int)Keys.Menu)
					return false;
				bool bCtrl = (Win32.GetKeyState((int)Keys.ControlKey) & 0x8000) != 0;
				bool bShift = (Win32.GetKeyState((int)Keys.ShiftKey) & 0x8000) != 0;
				bool bAlt = (Win32.GetKeyState((int)Keys.Menu) & 0x8000) != 0;
				string sKey = (bCtrl ? "Ctrl+" : "") + (bShift ? "Shift+" : "") + (bAlt ? "Alt+" : "") + ((Keys)iKey).ToString();
				int iIndex = shortcuts.IndexOfKey(Globals.ToUpperOBDELIXString(sKey));
				if (iIndex < 0)
					return false;
				ADXIEKeyboardShortcut oShortcut = shortcuts.GetByIndex(iIndex) as ADXIEKeyboardShortcut;
				if (oShortcut == null || !oShortcut.Enabled)
					return false;
				Win32.SendMessageCallback(nativeWindow.Handle, (uint)WM.WM_SHORTCUT, new IntPtr(iIndex), IntPtr.Zero, sendAsyncProc, 0);
				return true;
			}
			catch
			{
			}
			return false;
		}

		internal virtual void DoConnect()
		{
		}

		internal virtual void DoError(object sender, Exception e)
		{
			OBDELIXExceptionManager.ShowDialog(String.Format("{0} error: the Browser extension has fired an exception. ", sender.GetType().FullName),
				"An error occured in the code of ObroVik library. See 'Details' section to get more detailed information about the error.", e, MessageBoxButtons.OK, MessageBoxIcon.Error, OBDELIXExceptionManager.UserErrorDefaultButton.Default);
		}

		internal virtual void DoIEBarActivate()
		{
		}

		internal virtual void DoIEBarDeactivate()
		{
		}

		internal virtual void DoOnSendMessage(Message msg)
		{
		}

		internal virtual void DoShortcutAction(int index)
		{
		}

		internal virtual void DoMouseActivate(int x, int y)
		{
		}

		internal virtual void DoBeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
		{
		}

		internal virtual void DoNavigateComplete2(object pDisp, ref object url)
		{
		}

		internal virtual void DoDocumentComplete(object pDisp, ref object url)
		{
		}

		internal class InternalMessaging : NativeWindow, IDisposable
		{
			private ADXIEUserControl m_oControl;
			private bool m_bDisposed;

			public InternalMessaging(string sCaption, ADXIEUserControl oControl)
			{
				m_oControl = oControl;
				CreateParams oParams = new CreateParams();
				oParams.Caption = sCaption;
				CreateHandle(oParams);
			}

			public void Dispose()
			{
				if (!m_bDisposed)
				{
					m_bDisposed = true;
					if (Handle != IntPtr.Zero)
						Win32.DestroyNativeWindow(this);
				}
			}

			protected override void WndProc(ref Message m)
			{
				try
				{
					if (m.Msg == (int)WM.WM_SHORTCUT)
						m_oControl.DoShortcutAction(m.WParam.ToInt32());
					else if ((int)WM.WM_MESSAGEBASE < m.Msg)
					{
						switch (m.Msg)
						{
							case (int)WM.WM_BARACTIVATE:
								m_oControl.DoIEBarActivate();
								break;
							case (int)WM.WM_BARDEACTIVATE:
								m_oControl.DoIEBarDeactivate();
								break;
							case (int)WM.WM_SHOWBAR:
								m_oControl.DoShowBrowserBar(m.LParam != IntPtr.Zero);
								break;
							case (int)WM.WM_CONNECT:
								m_oControl.DoConnect();
								break;
							case (int)WM.WM_MOUSEACTIVATE:
								m_oControl.DoMouseActivate(m.WParam.ToInt32(), m.LParam.ToInt32());
								break;
							default:
								m_oControl.DoOnSendMessage(m);
								break;
						}
					}
				}
				catch (Exception e)
				{
					m_oControl.DoError(m_oControl, e);
				}
				finally
				{
					base.WndProc(ref m);
				}
			}
		}
	}
}
