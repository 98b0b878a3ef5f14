/*
 * Writes and removes the COM registry entries for managed types, and holds the helper types that
 * carry browser callbacks into an ADXIEModule. Registration builds ProgId and CLSID keys under the
 * shared static rootKey. Their InprocServer32 key points at the file named by strMsCorEEFileName
 * in the system folder and records class, assembly and runtime values. The user-defined
 * registration method runs after the keys are written and before they are removed. A sink class
 * forwards each web browser event to an optional delegate, and a hidden native window routes
 * custom messages to the module's Do… methods, capping repeated tab requests with counters. Two
 * COM-visible dispatchers find the calling thread's module in CurrentInstance and run a command or
 * context-menu item against the page document.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Timers;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ObroVik.IE;
namespace ObroVik.IE
{
	#region IEModule

	public partial class ADXIEModule : Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
	{
		#region ============== C O N S T A N T S =================

		/// <summary>
		/// Maps a thread id to the ADXIEModule for that thread; the dispatchers below look up the
		/// module by Win32.GetCurrentThreadId(), so a module is reachable only from the thread it
		/// was stored under.
		/// </summary>
		public static SortedList CurrentInstance = new SortedList();
		internal static IntPtr focusWindow = IntPtr.Zero;
		/// <summary>
		/// Root under which RegisterManagedType, UnregisterManagedType and
		/// EnsureManagedCategoryExists create and delete keys; it starts as null, so it must be
		/// assigned before any of them runs.
		/// </summary>
		private static OBDELIXRegistry rootKey = null;
		private static string rootKeyName = String.Empty;

		#endregion Constants

		#region Register

		/// <summary>
		/// Creates rootKey\&lt;strComponentCategorySubKey&gt;\&lt;strManagedCategoryGuid&gt; and
		/// stores the category description in its "0" value. Each level is written only if the key
		/// before it could be created, so a failed level silently leaves the rest unwritten.
		/// </summary>
		private void EnsureManagedCategoryExists()
		{
			using (OBDELIXRegistry componentCategoryKey = OBDELIXRegistry.CreateSubKey(rootKey, strComponentCategorySubKey))
			{
				if (componentCategoryKey.CurrentKey != null)
				{
					using (OBDELIXRegistry key = OBDELIXRegistry.CreateSubKey(componentCategoryKey, strManagedCategoryGuid))
					{
						if (key.CurrentKey != null)
							key.CurrentKey.SetValue("0", strManagedCategoryDescription);
					}
				}
			}
		}
		/// <summary>
		/// Register and unregister both derive the ProgId through this call, so both look for the
		/// same key name.
		/// </summary>
		private string GetProgIdForType(Type type)
		{
			return Marshal.GenerateProgIdForType(type);
		}
		/// <summary>
		/// Reads the assembly's full name, version, image runtime version and code base, writes the
		/// registry entries, and only then calls the user-defined method with true. It reports true
		/// whether or not any key could be created.
		/// </summary>
		private bool RegisterType(Assembly assembly, Type t)
		{
			string strAsmName = assembly.FullName;
			string strAsmVersion = assembly.GetName().Version.ToString();
			string strRuntimeVersion = assembly.ImageRuntimeVersion;
			string strAsmCodeBase = assembly.CodeBase;

			RegisterManagedType(t, strAsmName, strAsmVersion, strAsmCodeBase, strRuntimeVersion);
			CallUserDefinedRegistrationMethod(t, true);
			return true;
		}
		private void RegisterManagedType(Type type, string strAsmName, string strAsmVersion,
			string strAsmCodeBase, string strRuntimeVersion)
		{
			// Concatenating with String.Empty turns a null FullName into "", so later SetValue
			// calls never receive null for the default value.
			string strFullName = String.Empty + type.FullName;
			Guid g = Marshal.GenerateGuidForType(type);
			// Braces are added and letters uppercased with the invariant culture: a Guid printing
			// as "ab12…" becomes "{AB12…}", the form used as the key name under CLSID.
			string strClassId = "{" + g.ToString().ToUpper(System.Globalization.CultureInfo.InvariantCulture) + "}";
			string progId = GetProgIdForType(type);
			// An empty ProgId skips both the ProgId key here and the ProgId subkey under the class
			// key further down.
			if (progId != string.Empty)
			{
				// Creates rootKey\<ProgId>, whose default value is the type's full name and whose
				// CLSID subkey holds the braced class id, linking the ProgId to the class entry
				// below.
				using (OBDELIXRegistry progIdKey = OBDELIXRegistry.CreateSubKey(rootKey, progId))
				{
					if (progIdKey.CurrentKey != null)
					{
						// Set default value.
						progIdKey.CurrentKey.SetValue("", strFullName);
						using (OBDELIXRegistry clsidKey = OBDELIXRegistry.CreateSubKey(progIdKey, "CLSID"))
						{
							if (clsidKey.CurrentKey != null)
							{
								clsidKey.CurrentKey.SetValue("", strClassId);
							}
						}
					}
				}
			}

			// Builds rootKey\CLSID\{CLSID}. Each nested key is written only when the one above it
			// was created, so a failure at any level skips everything nested under it.
			using (OBDELIXRegistry clsidKey = OBDELIXRegistry.CreateSubKey(rootKey, "CLSID"))
			{
				if (clsidKey.CurrentKey != null)
				{
					using (OBDELIXRegistry classKey = OBDELIXRegistry.CreateSubKey(clsidKey, strClassId))
					{
						if (classKey.CurrentKey != null)
						{
							// Set default value.
							classKey.CurrentKey.SetValue("", strFullName);
							using (OBDELIXRegistry inprocServerKey = OBDELIXRegistry.CreateSubKey(classKey, "InprocServer32"))
							{
								if (inprocServerKey.CurrentKey != null)
								{
									// The server path is the system folder joined with
									// strMsCorEEFileName, for example "C:\Windows\System32" plus
									// that file name. Class, Assembly and RuntimeVersion then tell
									// that server which managed type to load.
									inprocServerKey.CurrentKey.SetValue("", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), strMsCorEEFileName));
									inprocServerKey.CurrentKey.SetValue("ThreadingModel", strManagedTypeThreadingModel);
									inprocServerKey.CurrentKey.SetValue("Class", type.FullName);
									inprocServerKey.CurrentKey.SetValue("Assembly", strAsmName);
									inprocServerKey.CurrentKey.SetValue("RuntimeVersion", strRuntimeVersion);
									// A null code base is not written, so the CodeBase value is
									// simply absent rather than set to an empty string.
									if (strAsmCodeBase != null)
										inprocServerKey.CurrentKey.SetValue("CodeBase", strAsmCodeBase);

									// When createVersionKey is set, the same Class, Assembly,
									// RuntimeVersion and CodeBase values are also stored under a
									// subkey named after the assembly version, for example
									// InprocServer32\1.0.0.0.
									if (createVersionKey)
									{
										using (OBDELIXRegistry versionKey = OBDELIXRegistry.CreateSubKey(inprocServerKey, strAsmVersion))
										{
											if (versionKey.CurrentKey != null)
											{
												versionKey.CurrentKey.SetValue("Class", type.FullName);
												versionKey.CurrentKey.SetValue("Assembly", strAsmName);
												versionKey.CurrentKey.SetValue("RuntimeVersion", strRuntimeVersion);
												if (strAsmCodeBase != null)
													versionKey.CurrentKey.SetValue("CodeBase", strAsmCodeBase);
											}
										}
									}
									if (progId != string.Empty)
									{
										using (OBDELIXRegistry progIdKey = OBDELIXRegistry.CreateSubKey(classKey, "ProgId"))
										{
											if (progIdKey.CurrentKey != null)
											{
												progIdKey.CurrentKey.SetValue("", progId);   //Set default value.
											}
										}
									}
									// Marks the class as implementing the managed category, and
									// only when that subkey exists makes sure the category itself
									// is registered under the component category key.
									using (OBDELIXRegistry key = OBDELIXRegistry.CreateSubKey(classKey, "Implemented Categories"))
									{
										if (key.CurrentKey != null)
										{
											using (OBDELIXRegistry subkey = OBDELIXRegistry.CreateSubKey(key, strManagedCategoryGuid))
											{
												if (subkey.CurrentKey != null)
												{
													EnsureManagedCategoryExists();
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs in the reverse order of RegisterType: the user-defined method is called with false
		/// while the keys still exist, and then they are removed. It reports true in every case.
		/// </summary>
		public bool UnregisterType(Assembly assembly, Type t)
		{
			string strAsmVersion = assembly.GetName().Version.ToString();
			CallUserDefinedRegistrationMethod(t, false);
			UnregisterManagedType(t, strAsmVersion);
			return true;
		}
		/// <summary>
		/// Deletes the class key tree under rootKey\CLSID and then the ProgId tree under rootKey.
		/// Errors from either delete are swallowed, so the method returns true even when nothing
		/// was removed.
		/// </summary>
		private bool UnregisterManagedType(Type type, string strAsmVersion)
		{
			bool result = true;
			Guid g = Marshal.GenerateGuidForType(type);
			string strClassId = "{" + g.ToString().ToUpper() + "}";
			string strProgId = GetProgIdForType(type);

			// The CLSID key is opened writable because DeleteSubKeyTree is called on it. If it
			// cannot be opened, only the class deletion is skipped and the ProgId step still runs.
			using (OBDELIXRegistry clsidKey = OBDELIXRegistry.OpenSubKey(rootKey, "CLSID", true))
			{
				if (clsidKey.CurrentKey != null)
				{
					using (OBDELIXRegistry classKey = OBDELIXRegistry.OpenSubKey(clsidKey, strClassId, true))
					{
						if (classKey.CurrentKey != null)
						{
							// Any exception from the tree deletion is ignored and control moves on
							// to the ProgId step.
							try { clsidKey.CurrentKey.DeleteSubKeyTree(strClassId); }
							catch { }
						}
					}
				}

				if (strProgId != string.Empty)
				{
					// The ProgId key is opened read-only just to test that it exists; if it is
					// absent the method returns right away and no delete is attempted.
					using (OBDELIXRegistry progIdKey = OBDELIXRegistry.OpenSubKey(rootKey, strProgId, false))
					{
						if (progIdKey.CurrentKey == null)
						{
							return result;
						}
					}
					// The delete runs on rootKey itself, so it needs rootKey to wrap an open key;
					// a null CurrentKey skips it, and exceptions are ignored.
					try
					{
						if (rootKey.CurrentKey != null)
						{
							rootKey.CurrentKey.DeleteSubKeyTree(strProgId);
						}
					}
					catch { }
				}
			}
			// result is never changed from true, so callers cannot tell whether any key was
			// actually deleted.
			return result;
		}
		#endregion Register/Unregister

		#region Inner types

		/// <summary>
		/// A timer that carries two handle-sized values from the code that arms it to its Elapsed
		/// handler, which uses them as the target window and lParam of a posted message.
		/// </summary>
		private class MyTimer : System.Timers.Timer
		{
			public IntPtr lpData1 = IntPtr.Zero;
			public IntPtr lpData2 = IntPtr.Zero;

			public MyTimer()
			{
			}
		}

		/// <summary>
		/// Receives the web browser events and forwards each one to the matching public delegate
		/// field. An unset delegate makes that event a no-op. With ClassInterfaceType.None, COM
		/// sees only the implemented event interface and no generated class interface.
		/// </summary>
		[ClassInterface(ClassInterfaceType.None)]
		internal sealed class ADXIEWebBrowserEvents2_SinkHelper : ADXIEWebBrowserEvents
		{
			public ADXIEBeforeNavigate2EventHandler_Internal m_BeforeNavigate2Delegate;
			public ADXIEClientToHostWindowEventHandler_Internal m_ClientToHostWindowDelegate;
			public ADXIECommandStateChangeEventHandler_Internal m_CommandStateChangeDelegate;
			public ADXIEDocumentCompleteEventHandler_Internal m_DocumentCompleteDelegate;
			public ADXIEDownloadBeginEventHandler_Internal m_DownloadBeginDelegate;
			public ADXIEDownloadCompleteEventHandler_Internal m_DownloadCompleteDelegate;
			public int m_dwCookie;
			public ADXIEFileDownloadEventHandler_Internal m_FileDownloadDelegate;
			public ADXIENavigateComplete2EventHandler_Internal m_NavigateComplete2Delegate;
			public ADXIENavigateErrorEventHandler_Internal m_NavigateErrorDelegate;
			public ADXIENewWindow2EventHandler_Internal m_NewWindow2Delegate;
			public ADXIENewWindow3EventHandler_Internal m_NewWindow3Delegate;
			public ADXIEOnFullScreenEventHandler_Internal m_OnFullScreenDelegate;
			public ADXIEOnMenuBarEventHandler_Internal m_OnMenuBarDelegate;
			public ADXIEOnQuitEventHandler_Internal m_OnQuitDelegate;
			public ADXIEOnStatusBarEventHandler_Internal m_OnStatusBarDelegate;
			public ADXIEOnTheaterModeEventHandler_Internal m_OnTheaterModeDelegate;
			public ADXIEOnToolBarEventHandler_Internal m_OnToolBarDelegate;
			public ADXIEOnVisibleEventHandler_Internal m_OnVisibleDelegate;
			public ADXIEPrintTemplateInstantiationEventHandler_Internal m_PrintTemplateInstantiationDelegate;
			public ADXIEPrintTemplateTeardownEventHandler_Internal m_PrintTemplateTeardownDelegate;
			public ADXIEPrivacyImpactedStateChangeEventHandler_Internal m_PrivacyImpactedStateChangeDelegate;
			public ADXIEProgressChangeEventHandler_Internal m_ProgressChangeDelegate;
			public ADXIEPropertyChangeEventHandler_Internal m_PropertyChangeDelegate;
			public ADXIESetSecureLockIconEventHandler_Internal m_SetSecureLockIconDelegate;
			public ADXIEStatusTextChangeEventHandler_Internal m_StatusTextChangeDelegate;
			public ADXIETitleChangeEventHandler_Internal m_TitleChangeDelegate;
			public ADXIEUpdatePageStatusEventHandler_Internal m_UpdatePageStatusDelegate;
			public ADXIEWindowClosingEventHandler_Internal m_WindowClosingDelegate;
			public ADXIEWindowSetHeightEventHandler_Internal m_WindowSetHeightDelegate;
			public ADXIEWindowSetLeftEventHandler_Internal m_WindowSetLeftDelegate;
			public ADXIEWindowSetResizableEventHandler_Internal m_WindowSetResizableDelegate;
			public ADXIEWindowSetTopEventHandler_Internal m_WindowSetTopDelegate;
			public ADXIEWindowSetWidthEventHandler_Internal m_WindowSetWidthDelegate;
			public ADXIESetPhishingFilterStatusEventHandler_Internal m_SetPhishingFilterStatusDelegate;
			public ADXIEWindowStateChangedEventHandler_Internal m_WindowStateChangedDelegate;

			internal ADXIEWebBrowserEvents2_SinkHelper()
			{

			}

			/// <summary>
			/// The ref parameters are passed straight through, so values a handler assigns (such as
			/// the final bool flag) reach the caller that raised the event.
			/// </summary>
			public void BeforeNavigate2(object obj1, ref object objRef1, ref object objRef2, ref object objRef3, ref object objRef4, ref object objRef5, ref bool flagRef1)
			{
				if (m_BeforeNavigate2Delegate != null)
				{
					this.m_BeforeNavigate2Delegate(obj1, ref objRef1, ref objRef2, ref objRef3, ref objRef4, ref objRef5, ref flagRef1);
				}
			}

			public void ClientToHostWindow(ref int numRef1, ref int numRef2)
			{
				if (m_ClientToHostWindowDelegate != null)
				{
					this.m_ClientToHostWindowDelegate(ref numRef1, ref numRef2);
				}
			}

			public void CommandStateChange(int num1, bool flag1)
			{
				if (m_CommandStateChangeDelegate != null)
				{
					this.m_CommandStateChangeDelegate(num1, flag1);
				}
			}

			public void DocumentComplete(object obj1, ref object objRef1)
			{
				if (m_DocumentCompleteDelegate != null)
				{
					this.m_DocumentCompleteDelegate(obj1, ref objRef1);
				}
			}

			public void DownloadBegin()
			{
				if (m_DownloadBeginDelegate != null)
				{
					this.m_DownloadBeginDelegate();
				}
			}

			public void DownloadComplete()
			{
				if (m_DownloadCompleteDelegate != null)
				{
					this.m_DownloadCompleteDelegate();
				}
			}

			public void FileDownload(bool bActiveDocument, ref bool flagRef1)
			{
				if (m_FileDownloadDelegate != null)
				{
					this.m_FileDownloadDelegate(bActiveDocument, ref flagRef1);
				}
			}

			public void NavigateComplete2(object obj1, ref object objRef1)
			{
				if (m_NavigateComplete2Delegate != null)
				{
					this.m_NavigateComplete2Delegate(obj1, ref objRef1);
				}
			}

			public void NavigateError(object obj1, ref object objRef1, ref object objRef2, ref object objRef3, ref bool flagRef1)
			{
				if (m_NavigateErrorDelegate != null)
				{
					this.m_NavigateErrorDelegate(obj1, ref objRef1, ref objRef2, ref objRef3, ref flagRef1);
				}
			}

			public void NewWindow2(ref object objRef1, ref bool flagRef1)
			{
				if (m_NewWindow2Delegate != null)
				{
					this.m_NewWindow2Delegate(ref objRef1, ref flagRef1);
				}
			}

			/// <summary>
			/// NewWindow3 forwards the two ref values plus the flags number and two strings
			/// unchanged; a handler that sets flagRef1 changes what the caller receives back.
			/// </summary>
			public void NewWindow3(ref object objRef1, ref bool flagRef1, uint num1, string text1, string text2)
			{
				if (m_NewWindow3Delegate != null)
				{
					this.m_NewWindow3Delegate(ref objRef1, ref flagRef1, num1, text1, text2);
				}
			}

			public void OnFullScreen(bool flag1)
			{
				if (m_OnFullScreenDelegate != null)
				{
					this.m_OnFullScreenDelegate(flag1);
				}
			}

			public void OnMenuBar(bool flag1)
			{
				if (m_OnMenuBarDelegate != null)
				{
					this.m_OnMenuBarDelegate(flag1);
				}
			}

			public void OnQuit()
			{
				if (m_OnQuitDelegate != null)
				{
					this.m_OnQuitDelegate();
				}
			}

			public void OnStatusBar(bool flag1)
			{
				if (m_OnStatusBarDelegate != null)
				{
					this.m_OnStatusBarDelegate(flag1);
				}
			}

			public void OnTheaterMode(bool flag1)
			{
				if (m_OnTheaterModeDelegate != null)
				{
					this.m_OnTheaterModeDelegate(flag1);
				}
			}

			public void OnToolBar(bool flag1)
			{
				if (m_OnToolBarDelegate != null)
				{
					this.m_OnToolBarDelegate(flag1);
				}
			}

			public void OnVisible(bool flag1)
			{
				if (m_OnVisibleDelegate != null)
				{
					this.m_OnVisibleDelegate(flag1);
				}
			}

			public void PrintTemplateInstantiation(object obj1)
			{
				if (m_PrintTemplateInstantiationDelegate != null)
				{
					this.m_PrintTemplateInstantiationDelegate(obj1);
				}
			}

			public void PrintTemplateTeardown(object obj1)
			{
				if (m_PrintTemplateTeardownDelegate != null)
				{
					this.m_PrintTemplateTeardownDelegate(obj1);
				}
			}

			public void PrivacyImpactedStateChange(bool flag1)
			{
				if (m_PrivacyImpactedStateChangeDelegate != null)
				{
					this.m_PrivacyImpactedStateChangeDelegate(flag1);
				}
			}

			public void ProgressChange(int num1, int num2)
			{
				if (m_ProgressChangeDelegate != null)
				{
					this.m_ProgressChangeDelegate(num1, num2);
				}
			}

			public void PropertyChange(string text1)
			{
				if (m_PropertyChangeDelegate != null)
				{
					this.m_PropertyChangeDelegate(text1);
				}
			}

			public void SetSecureLockIcon(int num1)
			{
				if (m_SetSecureLockIconDelegate != null)
				{
					this.m_SetSecureLockIconDelegate(num1);
				}
			}

			public void StatusTextChange(string text1)
			{
				if (m_StatusTextChangeDelegate != null)
				{
					this.m_StatusTextChangeDelegate(text1);
				}
			}

			public void TitleChange(string text1)
			{
				if (m_TitleChangeDelegate != null)
				{
					this.m_TitleChangeDelegate(text1);
				}
			}

			public void UpdatePageStatus(object obj1, ref object objRef1, ref object objRef2)
			{
				if (m_UpdatePageStatusDelegate != null)
				{
					this.m_UpdatePageStatusDelegate(obj1, ref objRef1, ref objRef2);
				}
			}

			/// <summary>
			/// flagRef1 is passed by reference, so a handler's assignment to it is returned to the
			/// event source.
			/// </summary>
			public void WindowClosing(bool flag1, ref bool flagRef1)
			{
				if (m_WindowClosingDelegate != null)
				{
					this.m_WindowClosingDelegate(flag1, ref flagRef1);
				}
			}

			public void WindowSetHeight(int num1)
			{
				if (m_WindowSetHeightDelegate != null)
				{
					this.m_WindowSetHeightDelegate(num1);
				}
			}

			public void WindowSetLeft(int num1)
			{
				if (m_WindowSetLeftDelegate != null)
				{
					this.m_WindowSetLeftDelegate(num1);
				}
			}

			public void WindowSetResizable(bool flag1)
			{
				if (m_WindowSetResizableDelegate != null)
				{
					this.m_WindowSetResizableDelegate(flag1);
				}
			}

			public void WindowSetTop(int num1)
			{
				if (m_WindowSetTopDelegate != null)
				{
					this.m_WindowSetTopDelegate(num1);
				}
			}

			public void WindowSetWidth(int num1)
			{
				if (m_WindowSetWidthDelegate != null)
				{
					this.m_WindowSetWidthDelegate(num1);
				}
			}

			public void SetPhishingFilterStatus(int phishingFilterStatus)
			{
				if (m_SetPhishingFilterStatusDelegate != null)
				{
					this.m_SetPhishingFilterStatusDelegate(phishingFilterStatus);
				}
			}

			/// <summary>
			/// The last event forwarded. Like the others, it does nothing when no delegate is
			/// attached.
			/// </summary>
			public void WindowStateChanged(uint dwWindowStateFlags, uint dwValidFlagsMask)
			{
				if (m_WindowStateChangedDelegate != null)
				{
					this.m_WindowStateChangedDelegate(dwWindowStateFlags, dwValidFlagsMask);
				}
			}
		}

		/// <summary>
		/// A hidden native window that receives custom messages and forwards them to the owning
		/// module. It also keeps per-request counters so that repeated tab requests and
		/// WM_SETTABCONTROL retries stop after qtMaxIterations.
		/// </summary>
		internal class InternalMessaging : System.Windows.Forms.NativeWindow, IDisposable
		{
			private bool disposed;
			private ADXIEModule module;
			private MyTimer tmTicker;

			private int qtIterations;
			private int prevTabIterations;
			private int nextTabIterations;
			private int activateTabIterations;
			/// <summary>
			/// Shared limit for all four counters: a request is given up once its counter passes
			/// 100, or in the WM_SETTABCONTROL case, once it reaches 101.
			/// </summary>
			private int qtMaxIterations = 100;

			/// <summary>
			/// The window handle is created here with the given caption, so messages can be posted
			/// to this.Handle as soon as the constructor returns. The timer is created disabled and
			/// is only armed by WM_SETTABCONTROL.
			/// </summary>
			public InternalMessaging(string caption, ADXIEModule module)
			{
				this.module = module;

				CreateParams cp = new CreateParams();
				cp.Caption = caption;
				CreateHandle(cp);
				this.tmTicker = new MyTimer();
				// A 50 ms delay separates receiving WM_SETTABCONTROL from posting the next one, so
				// each retry round-trip takes at least 50 ms.
				this.tmTicker.Interval = 50.0;
				this.tmTicker.Enabled = false;
				this.tmTicker.Elapsed += new ElapsedEventHandler(this.OnTimedEventTicker);
			}
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
			/// <summary>
			/// The disposed flag makes repeated calls no-ops. The timer is stopped before the
			/// native window is destroyed, and destruction happens only when a handle exists.
			/// </summary>
			private void Dispose(bool disposing)
			{
				if (!this.disposed)
				{
					this.disposed = true;
					this.tmTicker.Enabled = false;
					if (!this.Handle.Equals(IntPtr.Zero))
					{
						Win32.DestroyNativeWindow(this);
					}
				}
			}
			/// <summary>
			/// The finalizer takes the same path as Dispose, so the timer is stopped and the window
			/// destroyed even if Dispose was never called.
			/// </summary>
			~InternalMessaging()
			{
				this.Dispose(false);
			}
			/// <summary>
			/// Runs on the timer's thread. It disables the timer first so each arming posts exactly
			/// one message, then posts WM_SETTABCONTROL to the window stored in lpData1, with this
			/// window's handle as wParam and lpData2 as lParam.
			/// </summary>
			private void OnTimedEventTicker(object source, ElapsedEventArgs e)
			{
				this.tmTicker.Enabled = false;
				Win32.PostMessage((source as MyTimer).lpData1, (uint)WM.WM_SETTABCONTROL, this.Handle, (source as MyTimer).lpData2);
			}

			/// <summary>
			/// WM_SHORTCUT is handled before the range check, and only messages numbered above
			/// WM_MESSAGEBASE reach the switch. Exceptions from any handler are swallowed, and the
			/// base window procedure runs for every message in the finally block.
			/// </summary>
			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				try
				{
					// The shortcut index arrives in wParam and is passed to the module unchanged.
					if (m.Msg == (int)WM.WM_SHORTCUT)
					{
						System.IntPtr p = (System.IntPtr)m.WParam;
						int shortcutIndex = p.ToInt32();
						this.module.DoShortcutAction(shortcutIndex);
					}
					else if ((int)WM.WM_MESSAGEBASE < m.Msg)
					{
						// The lock serialises the counter updates and module calls made by the
						// switch below.
						lock (this)
						{
							switch (m.Msg)
							{
								case (int)WM.WM_FIRSTLOADED:
									this.module.DoLoadBars();
									break;
								// The counter counts messages for this request. lParam 1 marks a
								// first request: the counter resets and 1 is passed on. Otherwise
								// the module gets 0 while the counter is at most 100, or -1 once
								// it passes 100, which also resets the counter.
								case (int)WM.WM_RIGHTTABCHANGEREQUEST:
									{
										prevTabIterations++;

										IntPtr ptr = (IntPtr)m.LParam;
										int iFirst = ptr.ToInt32();
										// Example: a first message (lParam 1) resets the counter
										// to 0; after 100 follow-up messages with other lParam
										// values the counter is 100 and the module gets 0, and the
										// 101st makes it 101, so the module gets -1 and the
										// counter returns to 0.
										if (iFirst == 1)
										{
											prevTabIterations = 0;
											module.DoResetTabChangeRequest((uint)WM.WM_RIGHTTABCHANGEREQUEST, m.WParam, iFirst);
										}
										else
											if (prevTabIterations > qtMaxIterations)
											{
												prevTabIterations = 0;
												module.DoResetTabChangeRequest((uint)WM.WM_RIGHTTABCHANGEREQUEST, m.WParam, -1);
											}
											else
											{
												module.DoResetTabChangeRequest((uint)WM.WM_RIGHTTABCHANGEREQUEST, m.WParam, 0);
											}
									}
									break;
								// Same scheme as the previous case, with its own counter
								// nextTabIterations.
								case (int)WM.WM_LEFTTABCHANGEREQUEST:
									{
										nextTabIterations++;

										IntPtr ptr = (IntPtr)m.LParam;
										int iFirst = ptr.ToInt32();
										if (iFirst == 1)
										{
											nextTabIterations = 0;
											module.DoResetTabChangeRequest((uint)WM.WM_LEFTTABCHANGEREQUEST, m.WParam, iFirst);
										}
										else
											if (nextTabIterations > qtMaxIterations)
											{
												nextTabIterations = 0;
												module.DoResetTabChangeRequest((uint)WM.WM_LEFTTABCHANGEREQUEST, m.WParam, -1);
											}
											else
											{
												module.DoResetTabChangeRequest((uint)WM.WM_LEFTTABCHANGEREQUEST, m.WParam, 0);
											}
									}
									break;
								// Same scheme again, with activateTabIterations as the counter.
								case (int)WM.WM_ACTIVATETABCHANGEREQUEST:
									{
										activateTabIterations++;
										IntPtr ptr = (IntPtr)m.LParam;
										int iFirst = ptr.ToInt32();
										if (iFirst == 1)
										{
											activateTabIterations = 0;
											module.DoResetTabChangeRequest((uint)WM.WM_ACTIVATETABCHANGEREQUEST, m.WParam, iFirst);
										}
										else
											if (activateTabIterations > qtMaxIterations)
											{
												activateTabIterations = 0;
												module.DoResetTabChangeRequest((uint)WM.WM_ACTIVATETABCHANGEREQUEST, m.WParam, -1);
											}
											else
											{
												module.DoResetTabChangeRequest((uint)WM.WM_ACTIVATETABCHANGEREQUEST, m.WParam, 0);
											}
									}
									break;
								// Each message increments qtIterations. Up to the 100th, wParam
								// and lParam are saved on the timer and it is armed; from the
								// 101st on the message is dropped until WM_RESETSHIFTITERATIONS
								// clears the counter.
								case (int)WM.WM_SETTABCONTROL:
									{
										qtIterations++;
										if (qtIterations <= qtMaxIterations)
										{
											this.tmTicker.lpData1 = m.WParam;
											this.tmTicker.lpData2 = m.LParam;
											this.tmTicker.Enabled = true;
										}
									}
									break;
								// The only place qtIterations goes back to zero, which allows
								// another 100 WM_SETTABCONTROL rounds.
								case (int)WM.WM_RESETSHIFTITERATIONS:
									qtIterations = 0;
									break;
								// These DISPID values are matched here as message numbers and
								// reach this switch only because they lie above WM_MESSAGEBASE.
								case (int)DISPID.TABMOVED:
									module.DoTabMoved();
									break;
								case (int)DISPID.TABACTIVATED:
									module.DoTabActivated();
									break;
								case (int)DISPID.TABCREATED:
									module.DoTabCreated();
									break;
								case (int)WM.WM_CHANGETAB:
									module.DoTabChange((uint)m.WParam.ToInt32());
									break;
								case (int)WM.WM_FIRSTTAB:
									module.DoTabFirst();
									break;
								case (int)WM.WM_LASTTAB:
									module.DoTabLast();
									break;
								case (int)WM.WM_MOUSEACTIVATE:
									module.DoMouseActivate(m.WParam.ToInt32(), m.LParam.ToInt32());
									break;
								// Any other message above WM_MESSAGEBASE is passed to the module
								// as is.
								default:
									module.DoOnSendMessage(m);
									break;
							}
						}

					}
				}
				catch
				{ }
				finally
				{
					// Runs even after a handler throws, so default processing is never skipped.
					base.WndProc(ref m);
				}
			}
		}

		[ComVisible(true)]
		[Guid("2374AB4C-B356-4380-9328-C575EA3B3700")]
		[ToolboxItem(false)]
		[DesignTimeVisible(false)]
		public partial class ADXIECommandDispatcher : Component
		{
			private bool disposed;

			#region Constructor

			public ADXIECommandDispatcher(IContainer container)
			{
				InitializeComponent();
			}
			public ADXIECommandDispatcher()
			{
				InitializeComponent();
			}

			#endregion Constructor

			#region Dispose

			/// <summary>
			/// The disposed flag guards only the disposing path; the base Dispose runs on every
			/// call.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing && !disposed)
				{
					this.disposed = true;
					GC.SuppressFinalize(this);
				}
				base.Dispose(disposing);
			}

			#endregion Dispose

			#region Designer generated code

			private void InitializeComponent()
			{
			}
			#endregion Designer generated code

			/// <summary>
			/// Shows a modal error dialog naming the sender's type, with the exception in the
			/// details section.
			/// </summary>
			internal void DoError(object sender, Exception e)
			{
				string strMessage = "An error occured in the code of ObroVik library. See 'Details' section to get more detailed information about the error.";
				OBDELIXExceptionManager.ShowDialog(string.Format("{0} error: the Browser extension has fired an exception. ", sender.GetType().FullName),
					strMessage, e, MessageBoxButtons.OK, MessageBoxIcon.Error, OBDELIXExceptionManager.UserErrorDefaultButton.Default);
			}

			/// <summary>
			/// Runs the command at index for the module stored under the current thread's id,
			/// handing the item the document read from htmlWindow. An unknown thread or an
			/// out-of-range index does nothing, and any exception is reported through DoError.
			/// </summary>
			public void ExecuteCommand(object htmlWindow, int index)
			{
				try
				{
					int threadId = Win32.GetCurrentThreadId();
					if (ADXIEModule.CurrentInstance != null && ADXIEModule.CurrentInstance.ContainsKey(threadId))
					{
						ADXIEModule module = ADXIEModule.CurrentInstance[threadId] as ADXIEModule;
						// Example: with three commands, indexes 0 to 2 run and 3 or -1 are
						// ignored.
						if (0 <= index && index < module.Commands.Count)
						{
							object objHTMLDocument = null;
							// The document property is read through late-bound reflection, so
							// htmlWindow may be any object exposing a readable "document"
							// property; an object without one throws and ends in DoError.
							objHTMLDocument = htmlWindow.GetType().InvokeMember("document",
								BindingFlags.GetProperty, null, htmlWindow, null);
							ADXIECommandItem item = module.Commands[index];
							item.DoClick(objHTMLDocument);
						}
					}
				}
				catch (Exception ex)
				{
					this.DoError(this, ex);
				}
			}

			/// <summary>
			/// Called during COM registration of the type. It writes through SetInprocServer under
			/// HKCR\CLSID\{guid} if that key already exists there, otherwise under
			/// HKCU\Software\Classes\CLSID\{guid}, and swallows every exception.
			/// </summary>
			[ComRegisterFunction]
			public static void RegisterIECommand(Type t)
			{
				bool bFound = false;

				// The "B" format yields the braced form such as "{ab12…}", matching the CLSID key
				// name.
				string strGuid = t.GUID.ToString("B");
				try
				{
					// The key is first opened read-only only to decide which hive to write to.
					using (OBDELIXRegistry keyCR = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + strGuid, false))
					{
						if (keyCR.CurrentKey != null)
						{
							bFound = true;
						}
					}
					if (bFound)
						using (OBDELIXRegistry keyCRWrite = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + strGuid, true))
						{
							if (keyCRWrite.CurrentKey != null)
							{
								// The class's type, its full name and a fixed GUID string are
								// passed on; if the key cannot be opened for writing, nothing is
								// written.
								ADXIEModule.SetInprocServer(keyCRWrite, t, t.FullName, "{184A2114-0FCB-4080-852C-F9C72581CBEA}");
							}
						}
					else
					{
						using (OBDELIXRegistry keyCUWrite = OBDELIXRegistry.CurrentUser.OpenKey(@"Software\Classes\CLSID\" + strGuid, true))
						{
							if (keyCUWrite.CurrentKey != null)
							{
								ADXIEModule.SetInprocServer(keyCUWrite, t, t.FullName, "{184A2114-0FCB-4080-852C-F9C72581CBEA}");
							}
						}
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// COM-visible dispatcher for context-menu items. It works like ADXIECommandDispatcher, but
		/// it indexes module.ContextMenu and also removes its registry value when the type is
		/// unregistered.
		/// </summary>
		[ComVisible(true)]
		[Guid("F3370091-6392-4710-8D35-16D5EEFA63BB")]
		[ToolboxItem(false)]
		[DesignTimeVisible(false)]
		public class ADXIEContextMenuCommandDispatcher : System.ComponentModel.Component
		{
			private bool disposed;

			#region Constructor

			public ADXIEContextMenuCommandDispatcher(IContainer container)
			{
				InitializeComponent();
			}
			public ADXIEContextMenuCommandDispatcher()
			{
				InitializeComponent();
			}

			#endregion Constructor

			#region Dispose

			protected override void Dispose(bool disposing)
			{
				if (disposing && !disposed)
				{
					this.disposed = true;
					GC.SuppressFinalize(this);
				}
				base.Dispose(disposing);
			}

			#endregion Dispose

			#region Designer generated code

			private void InitializeComponent()
			{
			}
			#endregion Designer generated code

			internal void DoError(object sender, Exception e)
			{
				string strMessage = "An error occured in the code of ObroVik library. See 'Details' section to get more detailed information about the error.";
				OBDELIXExceptionManager.ShowDialog(string.Format("{0} error: the Browser extension has fired an exception. ", sender.GetType().FullName),
					strMessage, e, MessageBoxButtons.OK, MessageBoxIcon.Error, OBDELIXExceptionManager.UserErrorDefaultButton.Default);
			}

			/// <summary>
			/// Same steps as ExecuteCommand, but bounded by ContextMenu.Count and calling an
			/// ADXIEContextMenuCommandItem.
			/// </summary>
			public void ExecuteMenuItem(object htmlWindow, int index)
			{
				try
				{
					int threadId = Win32.GetCurrentThreadId();
					if (ADXIEModule.CurrentInstance != null && ADXIEModule.CurrentInstance.ContainsKey(threadId))
					{
						ADXIEModule module = ADXIEModule.CurrentInstance[threadId] as ADXIEModule;
						if (0 <= index && index < module.ContextMenu.Count)
						{
							object objHTMLDocument = null;
							objHTMLDocument = htmlWindow.GetType().InvokeMember("document",
								BindingFlags.GetProperty, null, htmlWindow, null);
							ADXIEContextMenuCommandItem item = module.ContextMenu[index];
							item.DoClick(objHTMLDocument);
						}
					}
				}
				catch (Exception ex)
				{
					this.DoError(this, ex);
				}
			}

			/// <summary>
			/// Chooses the hive in the same way as RegisterIECommand: HKCR if the class key is
			/// already there, otherwise the per-user classes key.
			/// </summary>
			[ComRegisterFunction]
			public static void RegisterIEContextMenuCommand(Type t)
			{
				bool bFound = false;

				string strGuid = t.GUID.ToString("B");
				try
				{
					using (OBDELIXRegistry keyCR = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + strGuid, false))
					{
						if (keyCR.CurrentKey != null)
						{
							bFound = true;
						}
					}
					if (bFound)
						using (OBDELIXRegistry keyCRWrite = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + strGuid, true))
						{
							if (keyCRWrite.CurrentKey != null)
							{
								ADXIEModule.SetInprocServer(keyCRWrite, t, t.FullName, "{184A2114-0FCB-4080-852C-F9C72581CBEA}");
							}
						}
					else
					{
						using (OBDELIXRegistry keyCUWrite = OBDELIXRegistry.CurrentUser.OpenKey(@"Software\Classes\CLSID\" + strGuid, true))
						{
							if (keyCUWrite.CurrentKey != null)
							{
								ADXIEModule.SetInprocServer(keyCUWrite, t, t.FullName, "{184A2114-0FCB-4080-852C-F9C72581CBEA}");
							}
						}
					}
				}
				catch
				{
				}
			}
			/// <summary>
			/// Called during COM unregistration. It removes only the ObjectType value from the
			/// class key in the same hive that registration would have chosen, and ignores any
			/// exception.
			/// </summary>
			[ComUnregisterFunction]
			public static void UnregisterIEContextMenuCommand(Type t)
			{
				bool bFound = false;

				string strGuid = t.GUID.ToString("B");
				try
				{
					using (OBDELIXRegistry keyCR = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + strGuid, false))
					{
						if (keyCR.CurrentKey != null)
						{
							bFound = true;
						}
					}
					if (bFound)
						using (OBDELIXRegistry keyCRWrite = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + strGuid, true))
						{
							// Passing false means a missing ObjectType value raises no error.
							if (keyCRWrite.CurrentKey != null)
								keyCRWrite.CurrentKey.DeleteValue("ObjectType", false);
						}
					else
						using (OBDELIXRegistry keyCUWrite = OBDELIXRegistry.CurrentUser.OpenKey(@"Software\Classes\CLSID\" + strGuid, true))
						{
							if (keyCUWrite.CurrentKey != null)
								keyCUWrite.CurrentKey.DeleteValue("ObjectType", false);
						}
				}
				catch
				{ }
			}
		}
		#endregion InnerTypes
	}

	#endregion IEModule
}
