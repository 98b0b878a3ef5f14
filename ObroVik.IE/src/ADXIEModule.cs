/*
 * Exposes web-browser events to .NET code through a COM-visible component that Internet Explorer
 * can site through IObjectWithSite. Each public event keeps its own delegate list in a private
 * field. Its add accessor locks the instance, appends the caller's handler to that list and
 * attaches a matching internal Do-prefixed handler to the same-named event of
 * ADXIEWebBrowserEvents_Event. Its remove accessor undoes both steps under the same lock. OnQuit
 * differs: its accessors only edit the onQuit list, and MethodImplOptions.Synchronized takes that
 * same instance lock. The remaining fields hold site, window, hook, timer, collection and
 * connection state shared across the class.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;

namespace ObroVik.IE
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("CD168C87-348D-44f7-AD5F-7742F2C0D52C"), DesignTimeVisible(false), Designer(typeof(IEModuleDesigner), typeof(IRootDesigner)), ToolboxItem(false)]
	public partial class ADXIEModule : Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
	{
		/// <summary>
		/// Name of the registry key under which COM component categories are kept.
		/// </summary>
		private const string strComponentCategorySubKey = "Component Categories";

		private const string strDocStringPrefix = "";

		/// <summary>
		/// Human-readable description that goes with the category identifier in
		/// strManagedCategoryGuid.
		/// </summary>
		private const string strManagedCategoryDescription = ".NET Category";

		/// <summary>
		/// Braced GUID string, the form that registry keys take for category and class identifiers.
		/// </summary>
		private const string strManagedCategoryGuid = "{62C8FE65-4EBB-45e7-B440-6E39B2CDBF29}";

		/// <summary>
		/// COM ThreadingModel value "Both", which lets COM create the object in either a
		/// single-threaded or a multithreaded apartment.
		/// </summary>
		private const string strManagedTypeThreadingModel = "Both";

		/// <summary>
		/// The CLR shim DLL, which COM loads as the in-process server for managed classes.
		/// </summary>
		private const string strMsCorEEFileName = "mscoree.dll";

		private const string strRecordRootName = "Record";

		/// <summary>
		/// Dispose-state flag: false until disposal is recorded on this instance.
		/// </summary>
		private bool disposed;

		private object ieObj;

		/// <summary>
		/// Held as IServiceProviderCOM, so services are requested from it through that interface
		/// rather than by casting the object.
		/// </summary>
		private IServiceProviderCOM BandObjectSite;

		private int currentThread;

		/// <summary>
		/// A GCHandle, once allocated, keeps its target reachable until Free is called. A slot that
		/// was never allocated reports IsAllocated as false, so it can be checked before freeing.
		/// </summary>
		private GCHandle keyboardProcHandle1;

		private GCHandle keyboardProcHandle2;

		private GCHandle sendAsyncProcHandle;

		private ADXIEModule.InternalMessaging nativeWindow;

		/// <summary>
		/// Typed collection fields. Each is null until assigned, so code reading them cannot assume
		/// a collection exists.
		/// </summary>
		private ADXIEBarCollection bars;

		private ADXIEToolBarCollection toolbars;

		private ADXIECommandCollection commands;

		private ADXIEContextMenuCommandCollection menuCommands;

		/// <summary>
		/// Public subscribers to BeforeNavigate2. Its name carries a Handlers suffix, but the
		/// accessors below use it exactly as they use the other delegate-list fields.
		/// </summary>
		private ADXIEBeforeNavigate2_EventHandler beforeNavigate2Handlers;

		/// <summary>
		/// From here through windowStateChanged, each field is a delegate list that is null while
		/// empty. Those whose events appear below are edited only while the instance lock is held.
		/// </summary>
		private ADXIEClientToHostWindow_EventHandler clientToHostWindow;

		private ADXIECommandStateChange_EventHandler commandStateChange;

		private ADXIEDocumentComplete_EventHandler documentComplete;

		private ADXIEDownloadBegin_EventHandler downloadBegin;

		private ADXIEDownloadComplete_EventHandler downloadComplete;

		private ADXIEFileDownload_EventHandler fileDownload;

		private ADXIENavigateComplete2_EventHandler navigateComplete2;

		private ADXIENavigateError_EventHandler navigateError;

		private ADXIENewWindow2_EventHandler newWindow2;

		private ADXIENewWindow3_EventHandler newWindow3;

		private ADXIEOnFullScreen_EventHandler onFullScreen;

		private ADXIEOnMenuBar_EventHandler onMenuBar;

		private ADXIEOnStatusBar_EventHandler onStatusBar;

		private ADXIEOnTheaterMode_EventHandler onTheaterMode;

		private ADXIEOnToolBar_EventHandler onToolBar;

		private ADXIEOnVisible_EventHandler onVisible;

		private ADXIEPrintTemplateInstantiation_EventHandler printTemplateInstantiation;

		private ADXIEPrintTemplateTeardown_EventHandler printTemplateTeardown;

		private ADXIEPrivacyImpactedStateChange_EventHandler privacyImpactedStateChange;

		private ADXIEProgressChange_EventHandler progressChange;

		private ADXIEPropertyChange_EventHandler propertyChange;

		private ADXIESetSecureLockIcon_EventHandler setSecureLockIcon;

		private ADXIEStatusTextChange_EventHandler statusTextChange;

		private ADXIETitleChange_EventHandler titleChange;

		private ADXIEWindowClosing_EventHandler windowClosing;

		private ADXIEWindowSetHeight_EventHandler windowSetHeight;

		private ADXIEWindowSetLeft_EventHandler windowSetLeft;

		private ADXIEWindowSetResizable_EventHandler windowSetResizable;

		private ADXIEWindowSetTop_EventHandler windowSetTop;

		private ADXIEWindowSetWidth_EventHandler windowSetWidth;

		private ADXIESetPhishingFilterStatus_EventHandler setPhishingFilterStatus;

		private ADXIEWindowStateChanged_EventHandler windowStateChanged;

		/// <summary>
		/// Untyped ArrayList, so entries must be cast back to their element type when read.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Standard COM connection-point interfaces. A container returns a point from
		/// FindConnectionPoint, and the point's Advise returns a cookie that Unadvise needs later
		/// to detach the same sink.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private IConnectionPointContainer m_ConnectionPointContainer;

		private bool handleShortcuts;

		private IContainer ieComponents;

		/// <summary>
		/// A SortedList keeps its keys in order and rejects null or duplicate keys, so each key
		/// maps to exactly one entry.
		/// </summary>
		private SortedList crlByShortcut;

		private int hostWndHook;

		private int currentWndHook;

		/// <summary>
		/// Callback delegates held in fields stay referenced for as long as the instance lives. A
		/// delegate kept only in a local could be collected while native code still calls through a
		/// pointer to it.
		/// </summary>
		private Win32.KeyboardHookProc keyboardProc1;

		private Win32.KeyboardHookProc keyboardProc2;

		private Win32.SendAsyncProc sendAsyncProc;

		/// <summary>
		/// Internal rather than private, so other types in the same assembly can read or set it
		/// directly.
		/// </summary>
		internal bool connected;

		private ADXIEModule.MyTimer tmPrev;

		private ADXIEModule.MyTimer tmNext;

		private ADXIEModule.MyTimer tmActivate;

		/// <summary>
		/// Window-procedure delegates are held in fields for the same reason as the hook callbacks:
		/// native code may keep calling them after the method that created them returns.
		/// </summary>
		private Win32.WndProc newWndProc;

		private Win32.WndProc newWndProcParent;

		/// <summary>
		/// Delegate lists for more module events. onDisconnect uses the plain EventHandler
		/// signature, while the others use their own handler types.
		/// </summary>
		private ADXIEOnQuit_EventHandler onQuit;

		private ADXIEConnect_EventHandler onConnect;

		private EventHandler onDisconnect;

		private ADXIESendMessage_EventHandler onSendMessage;

		private ADXIEError_EventHandler onError;

		private ADXIETabChanging_EventHandler onTabChanging;

		private ADXIETabChanged_EventHandler onTabChanged;

		private EventHandler extraHandler1;

		private EventHandler extraHandler2;

		private EventHandler extraHandler3;

		private object htmlDocObj;

		/// <summary>
		/// Template for the web-browser events below. add and remove lock the instance, edit
		/// beforeNavigate2Handlers, then attach or detach DoBeforeNavigate2 on the interface event
		/// of the same name. Each add attaches one internal subscription, and each remove detaches
		/// one.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires before a navigation occurs in the given object (on either a window or frameset element).")]
		public event ADXIEBeforeNavigate2_EventHandler BeforeNavigate2
		{
			add
			{
				ADXIEModule aDXIEModule;
				// Monitor.Enter on this is the same monitor that lock(this) uses. These accessors,
				// the Synchronized OnQuit accessors and any other code locking the instance
				// therefore all exclude one another.
				Monitor.Enter(aDXIEModule = this);
				try
				{
					// Delegate.Combine returns a new list and returns the other operand when one
					// side is null, so the first add turns a null field into the single handler.
					// The cast is needed because Combine is typed to return Delegate.
					beforeNavigate2Handlers = (ADXIEBeforeNavigate2_EventHandler)Delegate.Combine(beforeNavigate2Handlers, value);
					((ADXIEWebBrowserEvents_Event)this).BeforeNavigate2 += new ADXIEBeforeNavigate2EventHandler_Internal(DoBeforeNavigate2);
				}
				finally
				{
					// Exit runs in finally, so the lock is released even when Combine or the
					// interface subscription throws.
					Monitor.Exit(aDXIEModule);
				}
			}
			// Mirrors add: the handler leaves the public list, then one DoBeforeNavigate2
			// subscription is detached from the interface event.
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					// Delegate.Remove takes out the last occurrence of value and returns null once
					// nothing is left, which puts the field back into its unsubscribed state.
					beforeNavigate2Handlers = (ADXIEBeforeNavigate2_EventHandler)Delegate.Remove(beforeNavigate2Handlers, value);
					((ADXIEWebBrowserEvents_Event)this).BeforeNavigate2 -= new ADXIEBeforeNavigate2EventHandler_Internal(DoBeforeNavigate2);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same locked two-step scheme over clientToHostWindow and DoClientToHostWindow. A fresh
		/// internal delegate is built on every call, and removal still finds the earlier one
		/// because delegates compare equal by target and method.
		/// </summary>
		[Description(" Fires to request that the client window size be converted to the host window size."), Category("ObroVik IE Application")]
		public event ADXIEClientToHostWindow_EventHandler ClientToHostWindow
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					// Casting this to ADXIEWebBrowserEvents_Event selects that interface's event.
					// The public event here uses a different delegate type, so an uncast += could
					// not take DoClientToHostWindow.
					clientToHostWindow = (ADXIEClientToHostWindow_EventHandler)Delegate.Combine(clientToHostWindow, value);
					((ADXIEWebBrowserEvents_Event)this).ClientToHostWindow += new ADXIEClientToHostWindowEventHandler_Internal(DoClientToHostWindow);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					clientToHostWindow = (ADXIEClientToHostWindow_EventHandler)Delegate.Remove(clientToHostWindow, value);
					((ADXIEWebBrowserEvents_Event)this).ClientToHostWindow -= new ADXIEClientToHostWindowEventHandler_Internal(DoClientToHostWindow);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// commandStateChange is replaced on each edit and never mutated in place, because
		/// delegates are immutable. A copy read before a concurrent add or remove keeps its old
		/// invocation list intact.
		/// </summary>
		[Description(" Fires when the enabled state of a command changes."), Category("ObroVik IE Application")]
		public event ADXIECommandStateChange_EventHandler CommandStateChange
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					commandStateChange = (ADXIECommandStateChange_EventHandler)Delegate.Combine(commandStateChange, value);
					((ADXIEWebBrowserEvents_Event)this).CommandStateChange += new ADXIECommandStateChangeEventHandler_Internal(DoCommandStateChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					commandStateChange = (ADXIECommandStateChange_EventHandler)Delegate.Remove(commandStateChange, value);
					((ADXIEWebBrowserEvents_Event)this).CommandStateChange -= new ADXIECommandStateChangeEventHandler_Internal(DoCommandStateChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Handlers added here land only in documentComplete. DoDocumentComplete is the delegate
		/// that gets attached to the interface event.
		/// </summary>
		[Description(" Fires when a document has been completely loaded and initialized."), Category("ObroVik IE Application")]
		public event ADXIEDocumentComplete_EventHandler DocumentComplete
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					documentComplete = (ADXIEDocumentComplete_EventHandler)Delegate.Combine(documentComplete, value);
					((ADXIEWebBrowserEvents_Event)this).DocumentComplete += new ADXIEDocumentCompleteEventHandler_Internal(DoDocumentComplete);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					documentComplete = (ADXIEDocumentComplete_EventHandler)Delegate.Remove(documentComplete, value);
					((ADXIEWebBrowserEvents_Event)this).DocumentComplete -= new ADXIEDocumentCompleteEventHandler_Internal(DoDocumentComplete);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Adding the same handler twice puts it into downloadBegin twice, and each remove takes
		/// out one copy.
		/// </summary>
		[Description(" Fires when a navigation operation begins."), Category("ObroVik IE Application")]
		public event ADXIEDownloadBegin_EventHandler DownloadBegin
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					downloadBegin = (ADXIEDownloadBegin_EventHandler)Delegate.Combine(downloadBegin, value);
					((ADXIEWebBrowserEvents_Event)this).DownloadBegin += new ADXIEDownloadBeginEventHandler_Internal(DoDownloadBegin);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					downloadBegin = (ADXIEDownloadBegin_EventHandler)Delegate.Remove(downloadBegin, value);
					((ADXIEWebBrowserEvents_Event)this).DownloadBegin -= new ADXIEDownloadBeginEventHandler_Internal(DoDownloadBegin);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Example: with downloadComplete holding [h1, h2], removing h1 leaves [h2], and removing
		/// h2 then leaves null.
		/// </summary>
		[Description(" Fires when a navigation operation finishes, is halted, or fails."), Category("ObroVik IE Application")]
		public event ADXIEDownloadComplete_EventHandler DownloadComplete
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					downloadComplete = (ADXIEDownloadComplete_EventHandler)Delegate.Combine(downloadComplete, value);
					((ADXIEWebBrowserEvents_Event)this).DownloadComplete += new ADXIEDownloadCompleteEventHandler_Internal(DoDownloadComplete);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					downloadComplete = (ADXIEDownloadComplete_EventHandler)Delegate.Remove(downloadComplete, value);
					((ADXIEWebBrowserEvents_Event)this).DownloadComplete -= new ADXIEDownloadCompleteEventHandler_Internal(DoDownloadComplete);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Removing a handler that was never added leaves fileDownload unchanged, since
		/// Delegate.Remove returns the source list when value is not found in it.
		/// </summary>
		[Description(" Fires to indicate that a file download is about to occur. If a file download dialog box can be displayed, this event fires prior to the appearance of the dialog box."), Category("ObroVik IE Application")]
		public event ADXIEFileDownload_EventHandler FileDownload
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					fileDownload = (ADXIEFileDownload_EventHandler)Delegate.Combine(fileDownload, value);
					((ADXIEWebBrowserEvents_Event)this).FileDownload += new ADXIEFileDownloadEventHandler_Internal(DoFileDownload);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					fileDownload = (ADXIEFileDownload_EventHandler)Delegate.Remove(fileDownload, value);
					((ADXIEWebBrowserEvents_Event)this).FileDownload -= new ADXIEFileDownloadEventHandler_Internal(DoFileDownload);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// navigateComplete2 and DoNavigateComplete2 follow the same locked two-step edit. Keep
		/// both steps inside the one lock so the list and the interface subscription change
		/// together.
		/// </summary>
		[Description(" Fires after a navigation to a link is completed on a window element or a frameSet element."), Category("ObroVik IE Application")]
		public event ADXIENavigateComplete2_EventHandler NavigateComplete2
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					navigateComplete2 = (ADXIENavigateComplete2_EventHandler)Delegate.Combine(navigateComplete2, value);
					((ADXIEWebBrowserEvents_Event)this).NavigateComplete2 += new ADXIENavigateComplete2EventHandler_Internal(DoNavigateComplete2);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					navigateComplete2 = (ADXIENavigateComplete2_EventHandler)Delegate.Remove(navigateComplete2, value);
					((ADXIEWebBrowserEvents_Event)this).NavigateComplete2 -= new ADXIENavigateComplete2EventHandler_Internal(DoNavigateComplete2);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Passing null to add or remove leaves navigateError as it was, because Combine and Remove
		/// both return the other operand when one side is null.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when an error occurs during navigation.")]
		public event ADXIENavigateError_EventHandler NavigateError
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					navigateError = (ADXIENavigateError_EventHandler)Delegate.Combine(navigateError, value);
					((ADXIEWebBrowserEvents_Event)this).NavigateError += new ADXIENavigateErrorEventHandler_Internal(DoNavigateError);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					navigateError = (ADXIENavigateError_EventHandler)Delegate.Remove(navigateError, value);
					((ADXIEWebBrowserEvents_Event)this).NavigateError -= new ADXIENavigateErrorEventHandler_Internal(DoNavigateError);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same scheme over newWindow2 and DoNewWindow2, serialized on the instance monitor.
		/// </summary>
		[Description(" Fires when a new window is to be created."), Category("ObroVik IE Application")]
		public event ADXIENewWindow2_EventHandler NewWindow2
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					newWindow2 = (ADXIENewWindow2_EventHandler)Delegate.Combine(newWindow2, value);
					((ADXIEWebBrowserEvents_Event)this).NewWindow2 += new ADXIENewWindow2EventHandler_Internal(DoNewWindow2);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					newWindow2 = (ADXIENewWindow2_EventHandler)Delegate.Remove(newWindow2, value);
					((ADXIEWebBrowserEvents_Event)this).NewWindow2 -= new ADXIENewWindow2EventHandler_Internal(DoNewWindow2);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Kept apart from NewWindow2, with its own list and internal handler. Subscribing to one
		/// of the two never touches the other's field or interface subscription.
		/// </summary>
		[Description(" Raised when a new window is to be created. Extends NewWindow2 with additional information about the new window."), Category("ObroVik IE Application")]
		public event ADXIENewWindow3_EventHandler NewWindow3
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					newWindow3 = (ADXIENewWindow3_EventHandler)Delegate.Combine(newWindow3, value);
					((ADXIEWebBrowserEvents_Event)this).NewWindow3 += new ADXIENewWindow3EventHandler_Internal(DoNewWindow3);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					newWindow3 = (ADXIENewWindow3_EventHandler)Delegate.Remove(newWindow3, value);
					((ADXIEWebBrowserEvents_Event)this).NewWindow3 -= new ADXIENewWindow3EventHandler_Internal(DoNewWindow3);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// onFullScreen is edited under the instance lock, and DoOnFullScreen is attached to or
		/// detached from the interface event in step with it.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the FullScreen property is changed.")]
		public event ADXIEOnFullScreen_EventHandler OnFullScreen
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onFullScreen = (ADXIEOnFullScreen_EventHandler)Delegate.Combine(onFullScreen, value);
					((ADXIEWebBrowserEvents_Event)this).OnFullScreen += new ADXIEOnFullScreenEventHandler_Internal(DoOnFullScreen);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onFullScreen = (ADXIEOnFullScreen_EventHandler)Delegate.Remove(onFullScreen, value);
					((ADXIEWebBrowserEvents_Event)this).OnFullScreen -= new ADXIEOnFullScreenEventHandler_Internal(DoOnFullScreen);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same pattern over onMenuBar and DoOnMenuBar. Both steps sit inside try, so the finally
		/// below always releases the monitor.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the MenuBar property is changed.")]
		public event ADXIEOnMenuBar_EventHandler OnMenuBar
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onMenuBar = (ADXIEOnMenuBar_EventHandler)Delegate.Combine(onMenuBar, value);
					((ADXIEWebBrowserEvents_Event)this).OnMenuBar += new ADXIEOnMenuBarEventHandler_Internal(DoOnMenuBar);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onMenuBar = (ADXIEOnMenuBar_EventHandler)Delegate.Remove(onMenuBar, value);
					((ADXIEWebBrowserEvents_Event)this).OnMenuBar -= new ADXIEOnMenuBarEventHandler_Internal(DoOnMenuBar);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Unlike its neighbours, OnQuit touches only onQuit. No internal handler is attached to or
		/// detached from the interface event here.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires before the Microsoft Internet Explorer application quits.")]
		public event ADXIEOnQuit_EventHandler OnQuit
		{
			// MethodImplOptions.Synchronized on an instance accessor locks this, the same monitor
			// that the other accessors enter explicitly. OnQuit edits therefore cannot interleave
			// with theirs.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Only the delegate list changes here, so add and remove stay symmetric without
				// any second step to undo.
				onQuit = (ADXIEOnQuit_EventHandler)Delegate.Combine(onQuit, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onQuit = (ADXIEOnQuit_EventHandler)Delegate.Remove(onQuit, value);
			}
		}

		/// <summary>
		/// onStatusBar and DoOnStatusBar follow the same locked add and remove.
		/// </summary>
		[Description(" Fires when the StatusBar property is changed."), Category("ObroVik IE Application")]
		public event ADXIEOnStatusBar_EventHandler OnStatusBar
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onStatusBar = (ADXIEOnStatusBar_EventHandler)Delegate.Combine(onStatusBar, value);
					((ADXIEWebBrowserEvents_Event)this).OnStatusBar += new ADXIEOnStatusBarEventHandler_Internal(DoOnStatusBar);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onStatusBar = (ADXIEOnStatusBar_EventHandler)Delegate.Remove(onStatusBar, value);
					((ADXIEWebBrowserEvents_Event)this).OnStatusBar -= new ADXIEOnStatusBarEventHandler_Internal(DoOnStatusBar);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same scheme over onTheaterMode and DoOnTheaterMode. The field is null until the first
		/// handler is added.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the TheaterMode property is changed.")]
		public event ADXIEOnTheaterMode_EventHandler OnTheaterMode
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onTheaterMode = (ADXIEOnTheaterMode_EventHandler)Delegate.Combine(onTheaterMode, value);
					((ADXIEWebBrowserEvents_Event)this).OnTheaterMode += new ADXIEOnTheaterModeEventHandler_Internal(DoOnTheaterMode);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onTheaterMode = (ADXIEOnTheaterMode_EventHandler)Delegate.Remove(onTheaterMode, value);
					((ADXIEWebBrowserEvents_Event)this).OnTheaterMode -= new ADXIEOnTheaterModeEventHandler_Internal(DoOnTheaterMode);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// onToolBar is combined or removed under the lock before DoOnToolBar is attached to or
		/// detached from the interface event.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the ToolBar property is changed.")]
		public event ADXIEOnToolBar_EventHandler OnToolBar
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onToolBar = (ADXIEOnToolBar_EventHandler)Delegate.Combine(onToolBar, value);
					((ADXIEWebBrowserEvents_Event)this).OnToolBar += new ADXIEOnToolBarEventHandler_Internal(DoOnToolBar);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onToolBar = (ADXIEOnToolBar_EventHandler)Delegate.Remove(onToolBar, value);
					((ADXIEWebBrowserEvents_Event)this).OnToolBar -= new ADXIEOnToolBarEventHandler_Internal(DoOnToolBar);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same pattern over onVisible and DoOnVisible. Removing the last handler returns the field
		/// to null.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the Visible property is changed.")]
		public event ADXIEOnVisible_EventHandler OnVisible
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onVisible = (ADXIEOnVisible_EventHandler)Delegate.Combine(onVisible, value);
					((ADXIEWebBrowserEvents_Event)this).OnVisible += new ADXIEOnVisibleEventHandler_Internal(DoOnVisible);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					onVisible = (ADXIEOnVisible_EventHandler)Delegate.Remove(onVisible, value);
					((ADXIEWebBrowserEvents_Event)this).OnVisible -= new ADXIEOnVisibleEventHandler_Internal(DoOnVisible);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Paired in meaning with PrintTemplateTeardown, but each has its own list and internal
		/// handler, so subscribing to one leaves the other untouched.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when a print template is instantiated.")]
		public event ADXIEPrintTemplateInstantiation_EventHandler PrintTemplateInstantiation
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					printTemplateInstantiation = (ADXIEPrintTemplateInstantiation_EventHandler)Delegate.Combine(printTemplateInstantiation, value);
					((ADXIEWebBrowserEvents_Event)this).PrintTemplateInstantiation += new ADXIEPrintTemplateInstantiationEventHandler_Internal(DoPrintTemplateInstantiation);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					printTemplateInstantiation = (ADXIEPrintTemplateInstantiation_EventHandler)Delegate.Remove(printTemplateInstantiation, value);
					((ADXIEWebBrowserEvents_Event)this).PrintTemplateInstantiation -= new ADXIEPrintTemplateInstantiationEventHandler_Internal(DoPrintTemplateInstantiation);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// printTemplateTeardown and DoPrintTemplateTeardown are edited together under the instance
		/// lock, as with PrintTemplateInstantiation above.
		/// </summary>
		[Description(" Fires when a print template is destroyed."), Category("ObroVik IE Application")]
		public event ADXIEPrintTemplateTeardown_EventHandler PrintTemplateTeardown
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					printTemplateTeardown = (ADXIEPrintTemplateTeardown_EventHandler)Delegate.Combine(printTemplateTeardown, value);
					((ADXIEWebBrowserEvents_Event)this).PrintTemplateTeardown += new ADXIEPrintTemplateTeardownEventHandler_Internal(DoPrintTemplateTeardown);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					printTemplateTeardown = (ADXIEPrintTemplateTeardown_EventHandler)Delegate.Remove(printTemplateTeardown, value);
					((ADXIEWebBrowserEvents_Event)this).PrintTemplateTeardown -= new ADXIEPrintTemplateTeardownEventHandler_Internal(DoPrintTemplateTeardown);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same locked two-step edit over privacyImpactedStateChange and
		/// DoPrivacyImpactedStateChange.
		/// </summary>
		[Description(" Fired when an event occurs that impacts privacy, or when a user navigates away from a URL that has impacted privacy."), Category("ObroVik IE Application")]
		public event ADXIEPrivacyImpactedStateChange_EventHandler PrivacyImpactedStateChange
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					privacyImpactedStateChange = (ADXIEPrivacyImpactedStateChange_EventHandler)Delegate.Combine(privacyImpactedStateChange, value);
					((ADXIEWebBrowserEvents_Event)this).PrivacyImpactedStateChange += new ADXIEPrivacyImpactedStateChangeEventHandler_Internal(DoPrivacyImpactedStateChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					privacyImpactedStateChange = (ADXIEPrivacyImpactedStateChange_EventHandler)Delegate.Remove(privacyImpactedStateChange, value);
					((ADXIEWebBrowserEvents_Event)this).PrivacyImpactedStateChange -= new ADXIEPrivacyImpactedStateChangeEventHandler_Internal(DoPrivacyImpactedStateChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// progressChange follows the shared scheme. Adding a handler that is already present
		/// appends another copy rather than being ignored.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the progress of a download operation is updated on the object.")]
		public event ADXIEProgressChange_EventHandler ProgressChange
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					progressChange = (ADXIEProgressChange_EventHandler)Delegate.Combine(progressChange, value);
					((ADXIEWebBrowserEvents_Event)this).ProgressChange += new ADXIEProgressChangeEventHandler_Internal(DoProgressChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					progressChange = (ADXIEProgressChange_EventHandler)Delegate.Remove(progressChange, value);
					((ADXIEWebBrowserEvents_Event)this).ProgressChange -= new ADXIEProgressChangeEventHandler_Internal(DoProgressChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same pattern over propertyChange and DoPropertyChange. Both the list edit and the
		/// interface subscription happen while the monitor is held.
		/// </summary>
		[Description(" Fires when the PutProperty method of the object changes the value of a property."), Category("ObroVik IE Application")]
		public event ADXIEPropertyChange_EventHandler PropertyChange
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					propertyChange = (ADXIEPropertyChange_EventHandler)Delegate.Combine(propertyChange, value);
					((ADXIEWebBrowserEvents_Event)this).PropertyChange += new ADXIEPropertyChangeEventHandler_Internal(DoPropertyChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					propertyChange = (ADXIEPropertyChange_EventHandler)Delegate.Remove(propertyChange, value);
					((ADXIEWebBrowserEvents_Event)this).PropertyChange -= new ADXIEPropertyChangeEventHandler_Internal(DoPropertyChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// setSecureLockIcon and DoSetSecureLockIcon follow the same locked add and remove.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when there is a change in encryption level.")]
		public event ADXIESetSecureLockIcon_EventHandler SetSecureLockIcon
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					setSecureLockIcon = (ADXIESetSecureLockIcon_EventHandler)Delegate.Combine(setSecureLockIcon, value);
					((ADXIEWebBrowserEvents_Event)this).SetSecureLockIcon += new ADXIESetSecureLockIconEventHandler_Internal(DoSetSecureLockIcon);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					setSecureLockIcon = (ADXIESetSecureLockIcon_EventHandler)Delegate.Remove(setSecureLockIcon, value);
					((ADXIEWebBrowserEvents_Event)this).SetSecureLockIcon -= new ADXIESetSecureLockIconEventHandler_Internal(DoSetSecureLockIcon);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Same scheme over statusTextChange. A null handler leaves the list unchanged, because
		/// Combine and Remove return the non-null side.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the status bar text of the object has changed.")]
		public event ADXIEStatusTextChange_EventHandler StatusTextChange
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					statusTextChange = (ADXIEStatusTextChange_EventHandler)Delegate.Combine(statusTextChange, value);
					((ADXIEWebBrowserEvents_Event)this).StatusTextChange += new ADXIEStatusTextChangeEventHandler_Internal(DoStatusTextChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					statusTextChange = (ADXIEStatusTextChange_EventHandler)Delegate.Remove(statusTextChange, value);
					((ADXIEWebBrowserEvents_Event)this).StatusTextChange -= new ADXIEStatusTextChangeEventHandler_Internal(DoStatusTextChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// titleChange and DoTitleChange are edited together under the instance lock, like every
		/// web-browser event above.
		/// </summary>
		[Description(" Fires when the title of a document in the object becomes available or changes."), Category("ObroVik IE Application")]
		public event ADXIETitleChange_EventHandler TitleChange
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					titleChange = (ADXIETitleChange_EventHandler)Delegate.Combine(titleChange, value);
					((ADXIEWebBrowserEvents_Event)this).TitleChange += new ADXIETitleChangeEventHandler_Internal(DoTitleChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					titleChange = (ADXIETitleChange_EventHandler)Delegate.Remove(titleChange, value);
					((ADXIEWebBrowserEvents_Event)this).TitleChange -= new ADXIETitleChangeEventHandler_Internal(DoTitleChange);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
		}

		/// <summary>
		/// Last of the web-browser events here, using the same two-step edit over windowClosing and
		/// DoWindowClosing.
		/// </summary>
		[Category("ObroVik IE Application"), Description(" Fires when the window of the object is about to be closed by script.")]
		public event ADXIEWindowClosing_EventHandler WindowClosing
		{
			add
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					windowClosing = (ADXIEWindowClosing_EventHandler)Delegate.Combine(windowClosing, value);
					((ADXIEWebBrowserEvents_Event)this).WindowClosing += new ADXIEWindowClosingEventHandler_Internal(DoWindowClosing);
				}
				finally
				{
					Monitor.Exit(aDXIEModule);
				}
			}
			remove
			{
				ADXIEModule aDXIEModule;
				Monitor.Enter(aDXIEModule = this);
				try
				{
					windowClosing = (ADXIEWindowClosing_EventHandler)Delegate.Remove(windowClosing, value);
					((ADXIEWebBrowserEvents_Event)this).WindowClosing -= new ADXIEWindowClosingEventHandler_Internal(DoWindowClosing);
				}
				finally
				{
					// Released in finally, so a throw during either step still leaves the instance
					// monitor free for the other accessors.
					Monitor.Exit(aDXIEModule);
				}
			}
		}
	}
}
