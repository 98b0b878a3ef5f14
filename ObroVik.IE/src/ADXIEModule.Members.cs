/*
 * Holds the members of an IE add-on module component: window handle and setting fields, public
 * events, construction, disposal, designer-visible properties and tab helpers. The browser-event
 * wrappers pass events of the internal interface on to public subscribers, and keep the internal
 * relay hooked only while at least one subscriber exists. Both constructors run
 * InitializeComponent first. It records the creating thread id, which keys this module in
 * CurrentInstance, and it creates the collections and lists that Dispose later clears. Dispose
 * removes that entry, disposes the collections, deletes per-user context-menu keys, releases hooks
 * and pinned handles, and empties the container. Most members serialize on a lock of the instance;
 * the module-lookup methods lock CurrentInstance instead.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;
using ObroVik.IE.Designtime;



namespace ObroVik.IE
{
	public partial class ADXIEModule : Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
	{
		/// <summary>
		/// Top-level browser window handle returned by MainWindowHandle. Both constructors set it
		/// to IntPtr.Zero.
		/// </summary>
		private IntPtr hwndParent;
		private IntPtr hwndDirectUI;
		private IntPtr lpSubClassID;
		private string moduleName;
		private ADXIELoadBehavior loadBehavior;
		private string onDemandType;

		/// <summary>
		/// Window that hosts the add-on UI. ParentHandle returns it, and IsTabActive and
		/// TabActivate test whether it is visible.
		/// </summary>
		private IntPtr hwndTabWindow;
		private IntPtr oldWndProc;
		private IntPtr oldWndProcParent;
		private uint BUTTON_CID = 1000;
		private bool createVersionKey;
		/// <summary>
		/// Parsed from strManagedCategoryGuid in each constructor, so a malformed string makes
		/// construction throw a FormatException.
		/// </summary>
		private Guid s_ManagedCategoryGuid;

		// Pass-thrus to ADXIEWebBrowserEvents_Event
		
		[
		Category("ObroVik IE Application"),
		Description(
			" Fires when the object changes its height.")
		]
		public event ADXIEWindowSetHeight_EventHandler WindowSetHeight
		{
			// Each public add stores the caller's delegate; the first one also hooks DoWindowSetHeight
			// onto the interface event. The last remove unhooks it, so the internal relay is hooked
			// once while any public subscription exists. The same pattern repeats for the other
			// window and phishing-filter events below.
			add 
			{ 
				lock(this)
				{
					// This test runs before the += below, so the relay is added only for the first
					// non-null subscriber. Adding null leaves the field unchanged and hooks
					// nothing.
					if (windowSetHeight == null && value != null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetHeight += new ADXIEWindowSetHeightEventHandler_Internal(DoWindowSetHeight);
					windowSetHeight += value;
				}
			}  
			remove
			{
				lock(this)
				{
					windowSetHeight -= value;   
					// Removing a delegate that was never added leaves the field as it was. The
					// relay therefore stays hooked while other subscribers remain, and is unhooked
					// only once the list becomes null.
					if (windowSetHeight == null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetHeight -= new ADXIEWindowSetHeightEventHandler_Internal(DoWindowSetHeight);
				}
			}
		}
		
		[
		Category("ObroVik IE Application"),
		Description(
			" Fires when the object changes its left position.")
		]
		public event ADXIEWindowSetLeft_EventHandler WindowSetLeft
		{
			add 
			{ 
				lock(this)
				{
					if (windowSetLeft == null && value != null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetLeft += new ADXIEWindowSetLeftEventHandler_Internal(DoWindowSetLeft);
					windowSetLeft += value;
				}
			}  
			remove
			{
				lock(this)
				{
					windowSetLeft -= value;   
					if (windowSetLeft == null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetLeft -= new ADXIEWindowSetLeftEventHandler_Internal(DoWindowSetLeft);
				}
			}
		}

		[
		Category("ObroVik IE Application"),
		Description(
			" Fires to indicate whether the host window should allow resizing of the object.")
		]
		public event ADXIEWindowSetResizable_EventHandler WindowSetResizable
		{
			add 
			{ 
				lock(this)
				{
					if (windowSetResizable == null && value != null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetResizable += new ADXIEWindowSetResizableEventHandler_Internal(DoWindowSetResizable);
					windowSetResizable += value;
				}
			}  
			remove
			{
				lock(this)
				{
					windowSetResizable -= value;   
					if (windowSetResizable == null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetResizable -= new ADXIEWindowSetResizableEventHandler_Internal(DoWindowSetResizable);
				}
			}
		}

		
		[
		Category("ObroVik IE Application"),
		Description(
			" Fires when the object changes its top position.")
		]
		public event ADXIEWindowSetTop_EventHandler WindowSetTop
		{
			add 
			{ 
				lock(this)
				{
					if (windowSetTop == null && value != null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetTop += new ADXIEWindowSetTopEventHandler_Internal(DoWindowSetTop);
					windowSetTop += value;
				}
			}  
			remove
			{
				lock(this)
				{
					windowSetTop -= value;   
					if (windowSetTop == null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetTop -= new ADXIEWindowSetTopEventHandler_Internal(DoWindowSetTop);
				}
			}
		}

		[
		Category("ObroVik IE Application"),
		Description(
			" Fires when the object changes its width.")
		]
		public event ADXIEWindowSetWidth_EventHandler WindowSetWidth
		{
			add 
			{ 
				lock(this)
				{
					if (windowSetWidth == null && value != null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetWidth += new ADXIEWindowSetWidthEventHandler_Internal(DoWindowSetWidth);
					windowSetWidth += value;
				}
			}  
			remove
			{
				lock(this)
				{
					windowSetWidth -= value;   
					if (windowSetWidth == null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowSetWidth -= new ADXIEWindowSetWidthEventHandler_Internal(DoWindowSetWidth);
				}
			}
		}
		

		[
		Category("ObroVik IE Application"),
		Description(
			" Fires to indicate the progress and status of Microsoft Phishing Filter analysis of the current webpage.")
		]
		public event ADXIESetPhishingFilterStatus_EventHandler SetPhishingFilterStatus
		{
			add 
			{ 
				lock(this)
				{
					if (setPhishingFilterStatus == null && value != null)
						((ADXIEWebBrowserEvents_Event)this).
							SetPhishingFilterStatus += new ADXIESetPhishingFilterStatusEventHandler_Internal(DoSetPhishingFilterStatus);
					setPhishingFilterStatus += value;
				}
			}  
			remove
			{
				lock(this)
				{
					setPhishingFilterStatus -= value;    
					if (setPhishingFilterStatus == null)
						((ADXIEWebBrowserEvents_Event)this).
							SetPhishingFilterStatus -= new ADXIESetPhishingFilterStatusEventHandler_Internal(DoSetPhishingFilterStatus);
				}
			}
		}
		
		[
		Category("ObroVik IE Application"),
		Description(
			" Fires when the visibility state of a content window, such as the browser window or a tab, changes.")
		]
		public event ADXIEWindowStateChanged_EventHandler WindowStateChanged
		{
			add 
			{ 
				lock(this)
				{
					if (windowStateChanged == null && value != null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowStateChanged += new ADXIEWindowStateChangedEventHandler_Internal(DoWindowStateChanged);
					windowStateChanged += value;
				}
			}  
			remove
			{
				lock(this)
				{
					windowStateChanged -= value;    
					if (windowStateChanged == null)
						((ADXIEWebBrowserEvents_Event)this).
							WindowStateChanged -= new ADXIEWindowStateChangedEventHandler_Internal(DoWindowStateChanged);
				}
			}
		}

		/// <summary>
		/// Every other member relies on this running first. Dispose clears crlByShortcut and
		/// m_aEventSinkHelpers without null checks, so both must exist. currentThread becomes the
		/// key under which this module is found and later removed in CurrentInstance.
		/// </summary>
		private void InitializeComponent()
		{
			currentThread = Win32.GetCurrentThreadId();
			m_aEventSinkHelpers = new ArrayList();
			crlByShortcut = new SortedList();
			bars = new ADXIEBarCollection(this);
			toolbars = new ADXIEToolBarCollection(this);
			commands = new ADXIECommandCollection(this);
			menuCommands = new ADXIEContextMenuCommandCollection(this);
		}

		[
		Category("ObroVik IE Module"),
		Description(
			" Occurs when IE loads your add-on.")
		]
		public event ADXIEConnect_EventHandler OnConnect
		{
			// On an instance accessor, MethodImplOptions.Synchronized locks this. That is the same
			// monitor the lock(this) blocks use, so subscribing waits for any property accessor
			// holding the lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onConnect += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onConnect -= value; }
		}
		
		[
		Category("ObroVik IE Module"),
		Description(
			" Occurs when IE unloads your add-on.")
		]
		public event EventHandler OnDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onDisconnect += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onDisconnect -= value; }
		}

		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			"Occurs after the SendMessage method is called.")
		]
		public event ADXIESendMessage_EventHandler OnSendMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onSendMessage += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onSendMessage -= value; }
		}

		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			" Occurs when an exception fires in the code of ADXIEModule event handlers.")
		]
		public event ADXIEError_EventHandler OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onError += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onError -= value; }
		}

		[
		Category("ObroVik IE Module"),
		Description(
			" ")
		]
		public event ADXIETabChanging_EventHandler OnTabChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onTabChanging += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onTabChanging -= value; }
		}

		[
		Category("ObroVik IE Module"),
		Description(
			" ")
		]
		public event ADXIETabChanged_EventHandler OnTabChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onTabChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onTabChanged -= value; }
		}
		
		[
		Category("ObroVik IE Module"),
		Description(
			" ")
		]
		public event EventHandler OnTabMoved
		{
			// OnTabMoved is stored in extraHandler1, while OnTabActivated and OnTabCreated use
			// extraHandler2 and extraHandler3.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { extraHandler1 += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { extraHandler1 -= value; }
		}

		[
		Category("ObroVik IE Module"),
		Description(
			" ")
		]
		public event EventHandler OnTabActivated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { extraHandler2 += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { extraHandler2 -= value; }
		}

		[
		Category("ObroVik IE Module"),
		Description(
			" ")
		]
		public event EventHandler OnTabCreated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { extraHandler3 += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { extraHandler3 -= value; }
		}


		public ADXIEModule(System.ComponentModel.IContainer container)
		{
			// Runs before the field defaults below, so the thread id and collections already exist
			// when the handles are reset.
			InitializeComponent();

			hwndParent = IntPtr.Zero;
			hwndDirectUI = IntPtr.Zero;
			lpSubClassID = IntPtr.Zero;
			moduleName = string.Empty;
			// Matches the DefaultValue declared on the LoadBehavior property.
			loadBehavior = ADXIELoadBehavior.lbLoadAtStartup;
			onDemandType = string.Empty;
			hwndTabWindow = IntPtr.Zero;
			oldWndProc = IntPtr.Zero;
			oldWndProcParent = IntPtr.Zero;

			createVersionKey = true;
			s_ManagedCategoryGuid = new Guid(strManagedCategoryGuid);
		}

		public ADXIEModule()
		{
			// Same sequence as the container overload: InitializeComponent first, then the same
			// defaults.
			InitializeComponent();

			hwndParent = IntPtr.Zero;
			hwndDirectUI = IntPtr.Zero;
			lpSubClassID = IntPtr.Zero;
			moduleName = string.Empty;
			loadBehavior = ADXIELoadBehavior.lbLoadAtStartup;
			onDemandType = string.Empty;
			hwndTabWindow = IntPtr.Zero;
			oldWndProc = IntPtr.Zero;
			oldWndProcParent = IntPtr.Zero;

			createVersionKey = true;
			s_ManagedCategoryGuid = new Guid(strManagedCategoryGuid);
		}


		#region IDisposable Members


		/// <summary>
		/// The cleanup block runs once, and only for explicit disposal. A call with disposing false
		/// goes straight to base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && !disposed)
			{
				// The flag is set before any cleanup step, so a repeated or re-entrant Dispose
				// skips the block even if a later step throws.
				disposed = true;
				try
				{
					lock (CurrentInstance)
					{
						// Removes the entry keyed by the creating thread. After this,
						// GetModuleIndex returns -1 for this module and the count drops by one.
						if (CurrentInstance != null)
							CurrentInstance.Remove(currentThread);
					}

					if (bars != null) bars.Dispose();
					if (toolbars != null) toolbars.Dispose();
					if (commands != null) commands.Dispose();
					if (menuCommands != null)
					{
						// For each command with a non-empty caption, the per-user MenuExt subkey
						// of that name is deleted. This happens only when a machine-wide MenuExt
						// key with the same name exists.
						if (menuCommands.Count > 0)
						{
							foreach (ADXIEContextMenuCommandItem eCmd in menuCommands)
							{
								if (!string.IsNullOrEmpty(eCmd.Caption))
								{
									using (OBDELIXRegistry localReg = OBDELIXRegistry.LocalMachine.OpenKey(
										@"SOFTWARE\Microsoft\Internet Explorer\MenuExt\" + eCmd.Caption, false))
									{
										if (localReg.CurrentKey != null)
										{
											using (OBDELIXRegistry curReg = OBDELIXRegistry.CurrentUser.OpenKey(
												@"SOFTWARE\Microsoft\Internet Explorer\MenuExt", true))
											{
												if (curReg.CurrentKey != null)
													curReg.CurrentKey.DeleteSubKey(eCmd.Caption, false);
											}
										}
									}
								}
							}
						}
						// Disposed after the loop, because the loop still reads each item's
						// Caption.
						menuCommands.Dispose();
					}

					// Cleared without null checks because InitializeComponent always creates both
					// lists.
					crlByShortcut.Clear();
					m_aEventSinkHelpers.Clear();

					if (nativeWindow != null) nativeWindow.Dispose();

					// Each hook handle is zeroed after unhooking, so a later pass cannot release
					// it twice.
					if (hostWndHook != 0)
					{
						Win32.UnhookWindowsHookEx(hostWndHook);
						hostWndHook = 0;
					}
					
					if (currentWndHook != 0)
					{
						Win32.UnhookWindowsHookEx(currentWndHook);
						currentWndHook = 0;
					}

					// Each GCHandle is freed only when allocated, because Free on an unallocated
					// handle throws InvalidOperationException.
					if (keyboardProcHandle1.IsAllocated) keyboardProcHandle1.Free();
					if (keyboardProcHandle2.IsAllocated) keyboardProcHandle2.Free();
					if (sendAsyncProcHandle.IsAllocated) sendAsyncProcHandle.Free();

					// Repeatedly takes index 0 until the container reports no components. Removing
					// an item shrinks the list. Exceptions from removing or disposing one
					// component are caught inside the loop.
					if (this.GetContainer() != null)
					{
						while (this.GetContainer().Components.Count > 0)
						{
							try
							{
								IComponent comp = this.GetContainer().Components[0];
								this.GetContainer().Remove(comp);
								comp.Dispose();
							}
							catch { }
						}
					}
				}
				finally
				{
					// Placed in finally so finalization is suppressed even when a cleanup step
					// throws.
					GC.SuppressFinalize(this);
				}
			}
			// Reached whenever the block above completes or is skipped, so base Component cleanup
			// follows the module's own cleanup.
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// DefaultValue(ADXIELoadBehavior.lbLoadAtStartup)
		/// </summary>
		[
		Category("ObroVik IE Module"),
		Browsable(false),
		Description(
			"Returns or sets the load behavior of the add-on."),
		DefaultValue(ADXIELoadBehavior.lbLoadAtStartup),
		TypeConverter(typeof(ADXIELoadBehaviorConvertor)),
		Obsolete("The property is not supported.", true)
		]
		public ADXIELoadBehavior LoadBehavior
		{
			// Only reads and writes the field. The Obsolete attribute with error set to true makes
			// any compiled reference to this property a compile error.
			get { lock(this){return loadBehavior;}}
			set { lock(this){loadBehavior = value;}}
		}

		/// <summary>
		/// DefaultValue("")
		/// </summary>
		[
		Category("ObroVik IE Module"),
		Browsable(false),
		RefreshProperties(RefreshProperties.Repaint),
		Editor(typeof(ADXIEItemTypeEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(ADXIEForCheckingPurposesConverter)),
		Description(
			"The type name of a toolbar or explorer bar which loads the add-on on demand. Only makes sense when ADXIEModule.LoadBehaivior is ADXIELoadBehavior.lbLoadOnDemand."),
		DefaultValue(""),
		Obsolete("The property is not supported.", true)
		]
		public string LoadOnBehalfOf
		{
			// Like LoadBehavior, this only stores the field, and any compiled reference to it
			// fails under the same Obsolete error.
			get { lock(this){return onDemandType;} }
			set { lock(this){onDemandType = value;} }
		}

		
		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			"Returns an ADXIECommandCollection which contains commands for the Command Bar toolbar in IE."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ADXIECommandCollection Commands
		{
			// Returns the collection created in InitializeComponent. There is no setter, so the
			// designer serializes its items as content rather than replacing the collection.
			get { lock(this){return commands;} }
		}
		
		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			"Returns an ADXIEContextMenuCommandCollection which contains commands for the context menu in IE."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ADXIEContextMenuCommandCollection ContextMenu
		{
			get { lock(this){return menuCommands;} }
		}

		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			"Returns an ADXIEBarCollection which contains Internet Explorer bars."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ADXIEBarCollection Bars
		{
			get{lock(this){return this.bars;}}
		}
		
		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			"Returns an ADXIEToolBarCollection collection of Internet Explorer toolbars."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ADXIEToolBarCollection ToolBars
		{
			get{lock(this){return this.toolbars;}}
		}

		/// <summary>
		/// DefaultValue("")
		/// </summary>
		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			"Returns or sets the name of the module."),
		DefaultValue("")
		]
		public string ModuleName
		{
			get { lock(this){return moduleName;} }
			// Null or empty values are ignored. For example, after ModuleName = "A", assigning ""
			// leaves "A", so a name cannot be cleared once it has been set.
			set { lock (this) { if (!String.IsNullOrEmpty(value)) moduleName = value; } }
		}

		[
		Category("ObroVik IE Module"),
		Browsable(true),
		Description(
			"Returns or sets a booleanvalue specifying if keyboard shortcuts are processed by the add-on."),
		DefaultValue(false)
		]
		public bool HandleShortcuts
		{
			// Returns the stored flag under the instance lock. The setter likewise only stores the
			// value.
			get {lock(this){return handleShortcuts;}}
			set {lock (this){this.handleShortcuts = value;}}
		}

		[Browsable(false)]
		public object IEObj
		{
			get { lock(this){return ieObj;} }
		}

		[Browsable(false)]
		public object HTMLDocumentObj
		{
			get 
			{ 
				lock(this)
				{
					if (ieObj != null)
					{
						// Each read fetches the Document property late-bound through InvokeMember,
						// stores it in htmlDocObj and returns it. Without a browser object the
						// getter returns null and leaves htmlDocObj unchanged.
						htmlDocObj = ieObj.GetType().InvokeMember("Document" , BindingFlags.GetProperty, null, ieObj, null);
						return htmlDocObj;
					}
					return null;
				}
			}
		}

		/// <summary>
		/// Returns the handle of the internal messaging window,
		/// or IntPtr.Zero if that window does not exist.
		/// </summary>
		[Browsable(false)]
		public IntPtr NativeWindowHandle
		{
			get
			{
				lock (this)
				{
					// The window's handle is read inside the lock. When no window exists, the
					// getter falls through to IntPtr.Zero after releasing the lock.
					if (nativeWindow != null)
						return nativeWindow.Handle;
				}

				return IntPtr.Zero;
			}
		}

		/// <summary>
		/// Returns the handle of the window in which your add-on's UI is rendered.
		/// </summary>
		[Browsable(false)]
		public IntPtr ParentHandle
		{
			get 
			{
				lock (this)
				{
					return hwndTabWindow;
				}
			}
		}

		/// <summary>
		/// Returns the handle to the top-level IE window into which your add-on's UI has been inserted.
		/// </summary>
		[Browsable(false)]
		public IntPtr MainWindowHandle
		{
			get 
			{
				lock (this)
				{
					return hwndParent;
				}
			}
		}

		[Browsable(false)]
		public int ThreadID
		{
			get { lock(this){return currentThread;} }
		}

		/// <summary>
		/// Returns the number of registered module instances.
		/// </summary>
		/// <returns></returns>
		public Int32 GetModuleCount()
		{
			// Locks CurrentInstance itself, which is the same monitor Dispose takes when it
			// removes this module's entry.
			lock (CurrentInstance)
			{
				return CurrentInstance.Count;
			}
		}

		/// <summary>
		/// Returns the module instance at the specified index. 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ADXIEModule GetModuleByIndex(Int32 index)
		{
			lock (CurrentInstance)
			{
				// GetValueList orders modules by their sorted thread-id keys. Index 0 is therefore
				// the module with the smallest thread id, and an index outside 0 to Count-1 throws
				// ArgumentOutOfRangeException.
				return CurrentInstance.GetValueList()[index] as ADXIEModule;
			}
		}

		/// <summary>
		/// Returns the module instance that corresponds to the specified thread Id. 
		/// </summary>
		/// <param name="threadId"></param>
		/// <returns></returns>
		public ADXIEModule GetModuleByThread(int threadId)
		{
			lock (CurrentInstance)
			{
				// The non-generic SortedList indexer returns null for an unknown key, so an
				// unregistered thread id yields null rather than an exception.
				return CurrentInstance[threadId] as ADXIEModule;
			}
		}

		public Int32 GetModuleIndex()
		{
			lock (CurrentInstance)
			{
				// Returns this module's position in the same order GetModuleByIndex uses, or -1
				// once Dispose has removed the entry.
				return CurrentInstance.IndexOfKey(currentThread);
			}
		}
		
		public bool IsTabbedBrowsingEnabled()
		{
			lock(this)
			{
				// Returns the value from Globals while this instance is locked. IsQuickTabsEnabled
				// below follows the same pattern.
				return Globals.IsTabbedBrowsingEnabled();
			}
		}

		public bool IsQuickTabsEnabled()
		{
			lock(this)
			{
				return Globals.IsQuickTabsEnabled();
			}
		}
		
		public bool IsTabActive()
		{
			lock(this)
			{
				// Only a return value of exactly 1 counts as visible; any other value reports the
				// tab as inactive.
				return Win32.IsWindowVisible(this.hwndTabWindow) == 1 ? true : false;
			}
		}

		public void TabActivate()
		{
			lock(this)
			{
				// Sends nothing unless both tabbed browsing and quick tabs report enabled.
				// Activation also requires that the tab window is not currently visible.
				if (this.IsTabbedBrowsingEnabled() && this.IsQuickTabsEnabled())
					if (Win32.IsWindowVisible(this.hwndTabWindow) != 1)
						SendMessage(11793, (IntPtr)11783 /*TabActivate*/, IntPtr.Zero);
			}
		}

		public void TabNext()
		{
			lock(this)
			{
				// Uses the same guard as TabActivate but has no visibility check, so it sends on
				// every call while both settings are on.
				if (this.IsTabbedBrowsingEnabled() && this.IsQuickTabsEnabled())
					SendMessage(11793, (IntPtr)11789, IntPtr.Zero);
			}
		}

		public void TabPrevious()
		{
			lock(this)
			{
				// Guarded exactly like TabNext, but sends the message value marked TabPrevious.
				if (this.IsTabbedBrowsingEnabled() && this.IsQuickTabsEnabled())
					SendMessage(11793, (IntPtr)11790/*TabPrevious*/, IntPtr.Zero);
			}
		}
	}
}
