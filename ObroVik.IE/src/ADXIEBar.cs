/*
 * Implements a COM-visible Internet Explorer bar control. The browser creates it, then calls
 * SetSite; from the site the bar gets the browser object, creates its internal messaging window,
 * finds its host windows, collects keyboard shortcut components and can install thread keyboard
 * hooks. Title and size limits come from the per-thread ADXIEModule kept in
 * ADXIEModule.CurrentInstance, and the IDeskBand methods report them to the host. ShowDW and
 * CloseDW raise the show, hide and destroy events, and handlers may cancel. State changes reach
 * the rest of the library as messages posted to nativeWindow, and every handler exception is
 * routed through DoError.
 */
namespace ObroVik.IE{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ObroVik.IE;
using System.ComponentModel.Design;
using System.Security;
using System.IO;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
[ToolboxItem(false)]
[DesignTimeVisible(false)]
[Guid("5E1D608C-5873-4de9-9FAA-1C25B4E93996")]
[Designer(typeof(ObroVik.IE.IEBarDesigner), typeof(IRootDesigner))]
[ComVisible(true)]
  public class ADXIEBar: 
    ObroVik.IE.ADXIEUserControl, 
    ObroVik.IE.IObjectWithSite, 
    ObroVik.IE.IDeskBand, 
    ObroVik.IE.IInputObject
  {
    /// <summary>
    /// Guards Dispose so its cleanup body runs at most once.
    /// </summary>
    private bool disposed;
    /// <summary>
    /// Site given to SetSite, taken as IInputObjectSite; used to report focus changes, and released
    /// and nulled when SetSite receives null.
    /// </summary>
    private ObroVik.IE.IInputObjectSite BandObjectSite;
    /// <summary>
    /// True after ShowDW has shown the bar; reset when a show is canceled so a later show call runs
    /// again, and compared against Visible in OnVisibleChanged.
    /// </summary>
    private bool isShown;
    private int viewMode;
    private bool handleShortcuts;
    /// <summary>
    /// Win32 id of the constructing thread; it is the key into ADXIEModule.CurrentInstance, so each
    /// thread has its own module entry.
    /// </summary>
    private int currentThread;
    /// <summary>
    /// These handles keep the hook delegates reachable while native code holds pointers to them;
    /// Dispose frees them.
    /// </summary>
    private GCHandle keyboardProcHandle1;
    private GCHandle keyboardProcHandle2;
    private GCHandle sendAsyncProcHandle;
    private System.ComponentModel.IContainer ieComponents;
    /// <summary>
    /// Set once SetSite obtains the browser object and cleared by CloseDW; OnVisibleChanged posts
    /// nothing while it is false.
    /// </summary>
    internal bool connected;
    /// <summary>
    /// True only when built through the int constructor; InitializeComponent and Dispose then skip
    /// all per-thread setup and teardown.
    /// </summary>
    private bool isRegmode;
    private object htmlDocObj;
    /// <summary>
    /// Set for the duration of ShowDW so OnVisibleChanged ignores the visibility changes that Show
    /// and Hide cause there.
    /// </summary>
    private bool locked;
    private System.ComponentModel.IContainer components;
    private string title = string.Empty;
    /// <summary>
    /// Stay -1 unless the module's bar item supplies values; GetBandInfo reports them unchanged.
    /// </summary>
    private int minSize = -1;
    private int maxSize = -1;
    private int bandID = -1;
    /// <summary>
    /// Window returned by the site's IOleWindow; exposed as ParentHandle.
    /// </summary>
    private IntPtr hwndTabWindow = IntPtr.Zero;
    /// <summary>
    /// Topmost ancestor of hwndTabWindow; exposed as MainWindowHandle and used to match bars in the
    /// same browser window.
    /// </summary>
    private IntPtr hwndParent = IntPtr.Zero;
    /// <summary>
    /// Copied from the module at construction; named in the error dialog text.
    /// </summary>
    private string moduleName = string.Empty;
    private IntPtr hwndDirectUI = IntPtr.Zero;
    private IntPtr lpSubClassID = IntPtr.Zero;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs when IE loads the bar.")]
    public event ADXIEConnect_EventHandler OnConnect;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs when IE unloads the bar.")]
    public event EventHandler OnDisconnect;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs before the bar is shown.")]
    public event EventHandler OnBeforeShow;
    /// <summary>
    /// Handlers can set Cancel to stop the bar from being shown.
    /// </summary>
    [Description(" Occurs before the toolbar is shown.")]
    [Category("ObroVik IE ToolBar")]
    public event ADXIEBeforeShow_EventHandler OnBeforeShowEx;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs before the bar is hidden.")]
    public event EventHandler OnBeforeHide;
    /// <summary>
    /// While any handler is attached here, OnBeforeHide is not raised.
    /// </summary>
    [Description(" Occurs before the bar is hidden.")]
    [Category("ObroVik IE Bar")]
    public event ADXIEBeforeHide_EventHandler OnBeforeHideEx;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs before the bar is destroyed.")]
    public event EventHandler OnBeforeDestroy;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs when the bar is activated.")]
    public event EventHandler OnActivate;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs when the bar is deactivated.")]
    public event EventHandler OnDeactivate;
    [Browsable(true)]
    [Category("ObroVik IE Bar")]
    [Description("Occurs after the SendMessage method is called.")]
    public event ADXIESendMessage_EventHandler OnSendMessage;
    [Category("ObroVik IE Bar")]
    [Description(" Occurs when an exception fires in the code of ADXIEBar event handlers.")]
    [Browsable(true)]
    public event ADXIEError_EventHandler OnError;
    /// <summary>
    /// The argument value is never read; any call puts the bar in registration mode, with no module
    /// lookup.
    /// </summary>
    public ADXIEBar(int mode): 
      base()
    {
      this.isRegmode = true;
      this.InitializeComponent();
    }
    /// <summary>
    /// Runtime constructor: loads module and bar settings for the calling thread.
    /// </summary>
    public ADXIEBar(): 
      base()
    {
      this.InitializeComponent();
    }
    /// <summary>
    /// The native window caption is taken from the bar title loaded during construction.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams createParams = base.CreateParams;
        createParams.Caption = this.title;
        return createParams;
      }
    }
    [Browsable(false)]
    public object IEObj
    {
      get
      {
        object result;
        lock(this)
        {
          result = this.ieObj;
        }
        return result;
      }
    }
    /// <summary>
    /// Reads the browser's Document property by late-bound reflection on every call, storing the
    /// result in htmlDocObj; null before SetSite connects or after disconnect.
    /// </summary>
    [Browsable(false)]
    public object HTMLDocumentObj
    {
      get
      {
        object result;
        lock(this)
        {
          if (this.ieObj != null)
          {
            this.htmlDocObj = this.ieObj.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, this.ieObj, null);
            result = this.htmlDocObj;
          }
          else
          {
            result = null;
          }
        }
        return result;
      }
    }
    [DefaultValue(false)]
    [Category("ObroVik IE Bar")]
    [Browsable(true)]
    [Description("Returns or sets a boolean value specifying if keyboard shortcuts are processed by the bar.")]
    public bool HandleShortcuts
    {
      get
      {
        bool result;
        lock(this)
        {
          result = this.handleShortcuts;
        }
        return result;
      }
      set
      {
        lock(this)
        {
          this.handleShortcuts = value;
        }
      }
    }
    [Browsable(false)]
    public IntPtr ParentHandle
    {
      get
      {
        IntPtr result;
        lock(this)
        {
          result = this.hwndTabWindow;
        }
        return result;
      }
    }
    [Browsable(false)]
    public IntPtr MainWindowHandle
    {
      get
      {
        IntPtr result;
        lock(this)
        {
          result = this.hwndParent;
        }
        return result;
      }
    }
    /// <summary>
    /// Looks up the module registered for the thread that constructed this bar, not the calling
    /// thread.
    /// </summary>
    [Browsable(false)]
    public ADXIEModule Module
    {
      get
      {
        ADXIEModule result;
        lock(this)
        {
          lock(ADXIEModule.CurrentInstance)
          {
            result = ADXIEModule.CurrentInstance[this.currentThread] as ADXIEModule;
          }
        }
        return result;
      }
    }
    /// <summary>
    /// Posts rather than sends, so it returns at once; does nothing until SetSite has created the
    /// messaging window.
    /// </summary>
    public void SendMessage(int message, IntPtr wParam, IntPtr lParam)
    {
      lock(this)
      {
        if (this.nativeWindow != null)
        {
          Win32.PostMessage(this.nativeWindow.Handle, (uint) message, wParam, lParam);
        }
      }
    }
    /// <summary>
    /// Posts to any handle, for example one returned by FindNativeWindows.
    /// </summary>
    public void SendMessageToInstance(IntPtr nativeHandle, int message, IntPtr wParam, IntPtr lParam)
    {
      lock(this)
      {
        Win32.PostMessage(nativeHandle, (uint) message, wParam, lParam);
      }
    }
    /// <summary>
    /// Reaches every window FindWindow matches against this type's full name, the same name the
    /// messaging window is created with in SetSite.
    /// </summary>
    public void SendMessageToAll(int message, IntPtr wParam, IntPtr lParam)
    {
      lock(this)
      {
        FindWindow fw = new FindWindow(IntPtr.Zero, 0, null, this.GetType().FullName);
        if (fw.Handles.Count > 0)
        {
          IEnumerator ie = fw.Handles.GetEnumerator();
          while (ie.MoveNext())
          {
            Win32.PostMessage((IntPtr) ((IntPtr) ie.Current), (uint) message, wParam, lParam);
          }
        }
      }
    }
    /// <summary>
    /// nwfAll returns the FindWindow matches; nwfProcess walks every thread's module in this
    /// process and gathers the hwndParent of each instance of this bar type; nwfMainWindow keeps
    /// only those sharing this bar's hwndParent. Any filter with no match returns an empty array.
    /// </summary>
    public IntPtr[] FindNativeWindows(ADXIENativeWindowsFilter filter)
    {
      lock(this)
      {
        ADXIENativeWindowsFilter obdelixFilter = filter;
        switch (obdelixFilter)
        {
          case ADXIENativeWindowsFilter.nwfAll:
          {
            FindWindow fw = new FindWindow(IntPtr.Zero, 0, null, this.GetType().FullName);
            if (fw.Handles.Count > 0)
            {
              IntPtr[] ptrHandles = new IntPtr[fw.Handles.Count];
              fw.Handles.CopyTo(ptrHandles);
              return ptrHandles;
            }
            else
            {
              // Leaving the switch falls through to the empty array at the end.
              break;
            }
          }
          
          case ADXIENativeWindowsFilter.nwfProcess:
          {
            lock(ADXIEModule.CurrentInstance)
            {
              ArrayList al = new ArrayList();
              for (int i = 0; i < ADXIEModule.CurrentInstance.Count; i++)
              {
                // Walks the per-thread module table by position while holding its lock, so entries
                // cannot change during the loop.
                ADXIEModule module = ADXIEModule.CurrentInstance.GetValueList()[i] as ADXIEModule;
                int idx = module.Bars.IndexOf(this.GetType().FullName);
                if (idx > -1)
                {
                  ADXIEBar bar = module.Bars[idx].BarObj;
                  if (bar != null)
                  {
                    al.Add(bar.hwndParent);
                  }
                }
              }
              if (al.Count > 0)
              {
                IntPtr[] ptrHandles = new IntPtr[al.Count];
                al.CopyTo(ptrHandles);
                return ptrHandles;
              }
              else
              {
                break;
              }
            }
          }
          
          
          case ADXIENativeWindowsFilter.nwfMainWindow:
          {
            lock(ADXIEModule.CurrentInstance)
            {
              ArrayList al = new ArrayList();
              for (int i = 0; i < ADXIEModule.CurrentInstance.Count; i++)
              {
                ADXIEModule module = ADXIEModule.CurrentInstance.GetValueList()[i] as ADXIEModule;
                int idx = module.Bars.IndexOf(this.GetType().FullName);
                if (idx > -1)
                {
                  ADXIEBar bar = module.Bars[idx].BarObj;
                  if (bar != null)
                  {
                    // Example: two bars in one browser window share hwndParent and are both kept;
                    // a bar in another top-level window is skipped.
                    if (bar.hwndParent == this.hwndParent)
                    {
                      al.Add(bar.hwndParent);
                    }
                  }
                }
              }
              if (al.Count > 0)
              {
                IntPtr[] ptrHandles = new IntPtr[al.Count];
                al.CopyTo(ptrHandles);
                return ptrHandles;
              }
              else
              {
                break;
              }
            }
          }
        }
      }
      return new IntPtr[]{};
    }
    /// <summary>
    /// Fills only the fields whose bits are set in dwMask and records the band id and view mode.
    /// The same min and max value is used for both X and Y, so the -1 defaults give -1 in both
    /// dimensions. An integral of 1 lets the height change pixel by pixel.
    /// </summary>
    void IDeskBand.GetBandInfo(int bandID, int viewMode, ref DESKBANDINFO info)
    {
      this.bandID = bandID;
      this.viewMode = viewMode;
      if ((info.dwMask & DBIM.TITLE) == DBIM.TITLE)
      {
        info.wszTitle = this.title;
      }
      if ((info.dwMask & DBIM.ACTUAL) == DBIM.ACTUAL)
      {
        info.ptActual.X = 0;
        info.ptActual.Y = 0;
      }
      if ((info.dwMask & DBIM.MAXSIZE) == DBIM.MAXSIZE)
      {
        info.ptMaxSize.X = this.maxSize;
        info.ptMaxSize.Y = this.maxSize;
      }
      if ((info.dwMask & DBIM.MINSIZE) == DBIM.MINSIZE)
      {
        info.ptMinSize.X = this.minSize;
        info.ptMinSize.Y = this.minSize;
      }
      if ((info.dwMask & DBIM.INTEGRAL) == DBIM.INTEGRAL)
      {
        info.ptIntegral.X = 1;
        info.ptIntegral.Y = 1;
      }
      if ((info.dwMask & DBIM.MODEFLAGS) == DBIM.MODEFLAGS)
      {
        info.dwModeFlags = DBIMF.DBIMF_VARIABLEHEIGHT;
      }
      if ((info.dwMask & DBIM.BKCOLOR) == DBIM.BKCOLOR)
      {
        // Clearing the BKCOLOR bit tells the host that no background color is supplied, so it
        // ignores crBkgnd.
        info.dwMask = info.dwMask & ~DBIM.BKCOLOR;
      }
    }
    /// <summary>
    /// Show order: OnBeforeShow, then OnBeforeShowEx, which may cancel; a show call while already
    /// shown does nothing. A handler that throws is passed to DoError and leaves cancel false, so
    /// the sequence continues.
    /// </summary>
    void IDeskBand.ShowDW(bool show)
    {
      this.locked = true;
      try
      {
        if (show)
        {
          if (!this.isShown)
          {
            isShown = true;
            if (OnBeforeShow != null)
            {
              try
              {
                OnBeforeShow(this, EventArgs.Empty);
              }
              catch (Exception e)
              {
                DoError(this, ADXIEExternalException.Wrap(e));
              }
            }
            bool cancel = false;
            if (OnBeforeShowEx != null)
            {
              try
              {
                ADXIEBeforeShowEventArgs bsea = new ADXIEBeforeShowEventArgs(cancel);
                OnBeforeShowEx(this, bsea);
                cancel = bsea.Cancel;
              }
              catch (Exception e)
              {
                DoError(this, ADXIEExternalException.Wrap(e));
              }
            }
            if (!cancel)
            {
              this.Show();
            }
            else
            {
              // A canceled show restores isShown and posts message 11780 with lParam 0, the same
              // value OnVisibleChanged posts when the bar becomes hidden.
              isShown = false;
              if (this.nativeWindow != null)
              {
                Win32.PostMessage(this.nativeWindow.Handle, 11780u, IntPtr.Zero, new IntPtr(0));
              }
            }
          }
        }
        else
        {
          // Unlike the show path, the hide path runs even when the bar is already hidden.
          isShown = false;
          if (OnBeforeHide != null && OnBeforeHideEx == null)
          {
            try
            {
              OnBeforeHide(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
              DoError(this, ADXIEExternalException.Wrap(e));
            }
          }
          bool cancel = false;
          if (OnBeforeHideEx != null)
          {
            try
            {
              ADXIEBeforeHideEventArgs bsea = new ADXIEBeforeHideEventArgs(cancel);
              OnBeforeHideEx(this, bsea);
              cancel = bsea.Cancel;
            }
            catch (Exception e)
            {
              DoError(this, ADXIEExternalException.Wrap(e));
            }
          }
          if (!cancel)
          {
            this.Hide();
          }
          else
          {
            // A canceled hide restores isShown and posts 11780 with lParam 1, matching what
            // OnVisibleChanged posts on becoming visible.
            isShown = true;
            if (this.nativeWindow != null)
            {
              Win32.PostMessage(this.nativeWindow.Handle, 11780u, IntPtr.Zero, new IntPtr(1));
            }
          }
        }
      }
      finally
      {
        // locked is cleared even if Show, Hide or a handler call throws.
        this.locked = false;
      }
    }
    /// <summary>
    /// connected is cleared before hiding, so OnVisibleChanged stops posting. The full hide path
    /// then runs, where OnBeforeHideEx may still cancel, and OnBeforeDestroy is raised in every
    /// case.
    /// </summary>
    void IDeskBand.CloseDW(int reserved)
    {
      this.connected = false;
      ((IDeskBand) this).ShowDW(false);
      if (this.OnBeforeDestroy != null)
      {
        try
        {
          this.OnBeforeDestroy(this, EventArgs.Empty);
        }
        catch (Exception e)
        {
          DoError(this, ADXIEExternalException.Wrap(e));
        }
      }
    }
    /// <summary>
    /// Reports visibility changes made outside ShowDW by posting 11780 with 1 for shown or 0 for
    /// hidden. A message is posted only when Visible disagrees with isShown, and a show also
    /// requires inShowBrowserBar to be false.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (this.connected && !this.locked)
      {
        if (this.Visible)
        {
          if (!this.isShown && !this.inShowBrowserBar && this.nativeWindow != null)
          {
            Win32.PostMessage(this.nativeWindow.Handle, 11780u, IntPtr.Zero, new IntPtr(1));
          }
        }
        else
        {
          if (this.isShown && this.nativeWindow != null)
          {
            Win32.PostMessage(this.nativeWindow.Handle, 11780u, IntPtr.Zero, new IntPtr(0));
          }
        }
      }
    }
    void IDeskBand.ResizeBorderDW(IntPtr borderRectangle, object toolbarSite, bool reserved)
    {
    }
    void IDeskBand.GetWindow(out IntPtr hwnd)
    {
      // Reading Handle creates the control's window if it does not exist yet.
      hwnd = Handle;
    }
    void IDeskBand.ContextSensitiveHelp(bool enterMode)
    {
    }
    /// <summary>
    /// Returns null here, so SetSite collects no shortcut components unless an override returns the
    /// container that holds them.
    /// </summary>
    public virtual System.ComponentModel.IContainer GetContainer()
    {
      return null;
    }
    /// <summary>
    /// A null site disconnects: OnDisconnect is raised, the messaging window is disposed, and the
    /// site and browser COM references are released. A site that is not IInputObjectSite changes
    /// nothing. Otherwise the browser is queried through the site's service provider; a
    /// COMException is swallowed, leaving the bar unconnected while BandObjectSite stays set.
    /// </summary>
    void IObjectWithSite.SetSite(object site)
    {
      lock(ADXIEModule.CurrentInstance)
      {
        if (site == null)
        {
          if (this.OnDisconnect != null)
          {
            try
            {
              this.OnDisconnect(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
              DoError(this, ADXIEExternalException.Wrap(e));
            }
          }
          if (this.nativeWindow != null)
          {
            this.nativeWindow.Dispose();
            this.nativeWindow = null;
          }
          if (this.BandObjectSite != null)
          {
            MarshalEx.ReleaseComObject(this.BandObjectSite);
            this.BandObjectSite = null;
          }
          if (this.ieObj != null)
          {
            MarshalEx.ReleaseComObject(this.ieObj);
            this.ieObj = null;
          }
        }
        else
        {
          this.BandObjectSite = site as IInputObjectSite;
          if (this.BandObjectSite != null)
          {
            IServiceProviderCOM myServiceProvider = (IServiceProviderCOM) this.BandObjectSite;
            Guid SID_SWebBrowserApp = ExplorerGUIDs.IID_IWebBrowserApp;
            Guid IID_IUnknown = ExplorerGUIDs.IID_IUnknown;
            try
            {
              object browser;
              myServiceProvider.QueryService(ref SID_SWebBrowserApp, ref IID_IUnknown, out browser);
              if (browser != null)
              {
                this.ieObj = browser;
                // The messaging window is created with the type's full name, which is what
                // SendMessageToAll and FindNativeWindows search for.
                this.nativeWindow = new ObroVik.IE.ADXIEUserControl.InternalMessaging(this.GetType().FullName, this);
                this.connected = true;
                InitEvents(ieObj);
                IOleWindow OLEWindow = site as IOleWindow;
                OLEWindow.GetWindow(out this.hwndTabWindow);
                IntPtr hWndParent = Win32.GetParent(this.hwndTabWindow);
                this.hwndParent = hWndParent;
                // Keeps the last non-zero parent. Example: tab window → A → B → zero leaves
                // hwndParent equal to B.
                while(hWndParent != IntPtr.Zero) 
                {
                  hWndParent = Win32.GetParent(hWndParent);
                  if (hWndParent != IntPtr.Zero) 
                    this.hwndParent = hWndParent;
                }
                this.ieComponents = GetContainer();
                if (ieComponents != null)
                {
                  for (int i = 0; i < ieComponents.Components.Count; i++) 
                  {
                    Component c = ieComponents.Components[i] as Component;
                    if (c is ADXIEKeyboardShortcut) 
                    {
                      ADXIEKeyboardShortcut ks = c as ADXIEKeyboardShortcut;
                      // Shortcuts with empty text are skipped; keys are upper-cased, so a later
                      // component with the same text replaces an earlier one.
                      if (ks.ShortcutText != string.Empty) 
                        this.shortcuts[ObroVik.IE.Globals.ToUpperOBDELIXString(ks.ShortcutText)] = ks;
                    }
                  }
                }
                // HandleShortcuts must already be true when SetSite runs, or no hooks are
                // installed.
                if (this.handleShortcuts)
                {
                  this.keyboardProc1 = new Win32.KeyboardHookProc(this.GetMsgProc1);
                  this.keyboardProcHandle1 = GCHandle.Alloc(this.keyboardProc1);
                  this.keyboardProc2 = new Win32.KeyboardHookProc(this.GetMsgProc2);
                  this.keyboardProcHandle2 = GCHandle.Alloc(this.keyboardProc2);
                  this.sendAsyncProc = new Win32.SendAsyncProc(this.SendAsyncProcHandler);
                  this.sendAsyncProcHandle = GCHandle.Alloc(this.sendAsyncProc);
                  // If the main window belongs to another thread, a hook of type 2 (WH_KEYBOARD)
                  // using GetMsgProc2 is placed on that thread. A hook using GetMsgProc1 is always
                  // placed on the constructing thread.
                  int threadID = Win32.GetWindowThreadProcessId(this.hwndParent, IntPtr.Zero);
                  if (threadID != this.currentThread)
                  {
                    this.hostWndHook = Win32.SetWindowsHookEx(2, this.keyboardProc2, IntPtr.Zero, threadID);
                  }
                  this.currentWndHook = Win32.SetWindowsHookEx(2, this.keyboardProc1, IntPtr.Zero, this.currentThread);
                }
                // Posted last, after ieObj, connected, the shortcuts and any hooks are in place.
                Win32.PostMessage(this.nativeWindow.Handle, 11781u, IntPtr.Zero, IntPtr.Zero);
              }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
          }
        }
      }
    }
    internal override void DoConnect()
    {
	    if (OnConnect != null) 
	    {
		    try
		    {
			    OnConnect(this, this.currentThread);
		    }
		    catch(Exception e)
		    {
			    DoError(this, ADXIEExternalException.Wrap(e));
		    }
	    }
    }  
    void IObjectWithSite.GetSite(ref Guid riid, out object site)
    {
      site = BandObjectSite;
    }
    /// <summary>
    /// Activation focuses the bar, then selects its first child in tab order, or its last child
    /// when Shift is held, and posts 11778. Deactivation posts only 11779. Nothing is done on
    /// activation if the bar cannot take focus.
    /// </summary>
    void IInputObject.UIActivateIO(int activate, ref MSG msg)
    {              
      if (activate != 0)
      {      
        if (CanFocus)
        {          
          Control nc = GetNextControl(this, true);
          if (ModifierKeys == Keys.Shift) 
          {
            nc = GetNextControl(this, false);
          }
          Focus();
          if (nc != null)
          {
            nc.Select();                        
            nc.Focus();
          }
          if (nativeWindow != null)
          {
            Win32.PostMessage(nativeWindow.Handle, 11778u, IntPtr.Zero, IntPtr.Zero);
          }
        }
      }
      else
      {        
        if (nativeWindow != null)
        {
          Win32.PostMessage(nativeWindow.Handle, 11779u, IntPtr.Zero, IntPtr.Zero);
        }
      }        
    }
    /// <summary>
    /// Returns S_OK when the focused window is the bar or any window whose parent chain reaches it;
    /// S_FALSE otherwise, including when no window has focus.
    /// </summary>
    int IInputObject.HasFocusIO()
    {      
      IntPtr pwnd = Win32.GetFocus();
      if (pwnd != IntPtr.Zero)
      {        
        bool found = false;
        if (pwnd == Handle)
        {          
          found = true;
        }
        else
        {
          IntPtr hParent = pwnd;
          do 
          {
            hParent = Win32.GetParent(hParent);
            if (hParent == Handle)
            {              
              found = true;
              break;
            }
          }
          while (hParent != IntPtr.Zero);
        }
        if (found)
        {
          return Win32.S_OK;
        }
      }      
      return Win32.S_FALSE;
    }
    /// <summary>
    /// Only WM_KEYDOWN is examined, and S_OK tells the host the key was handled. Tab moves between
    /// child controls without wrapping; past the last one, the site is told focus is leaving and
    /// S_FALSE lets the host move on. Backspace is resent as WM_CHAR, and the navigation and Delete
    /// keys are resent as is, to the target window. Each of these returns S_OK only when that
    /// window's result is 1.
    /// </summary>
    int IInputObject.TranslateAcceleratorIO(ref MSG msg)
    {                 
      if (msg.message == (int) Win32.WM.WM_KEYDOWN)
      {
        int vk = msg.wParam;            
        switch (vk)
        {
          case (int) Keys.Select: case (int) Keys.Print: case (int) Keys.Execute: case (int) Keys.PrintScreen: case (int) Keys.Insert:
            break;
          
          case (int) Keys.Tab:
          {
            GetNextControl(this.ActiveControl, !(ModifierKeys == Keys.Shift));
            bool tabbingForward = ModifierKeys != Keys.Shift;
            if (this.SelectNextControl(this.ActiveControl, tabbingForward, true, true, false)) 
            {
              return Win32.S_OK;
            }
            this.BandObjectSite.OnFocusChangeIS(this, 0);
            break;
          }

          case (int) Keys.Back:
          {
            if (Win32.SendMessage(msg.hwnd, (uint) Win32.WM.WM_CHAR, msg.wParam, msg.lParam) != 1) break;
            return Win32.S_OK;
          }

          case (int) Keys.End: case (int) Keys.Home: case (int) Keys.Left: case (int) Keys.Up: case (int) Keys.Right: case (int) Keys.Down: case (int) Keys.Delete:
          {
            if (Win32.SendMessage(msg.hwnd, (uint) msg.message, msg.wParam, msg.lParam) != 1) break;
            return Win32.S_OK;
          }
          
          case (int) Keys.F6:          
            return Win32.S_FALSE;    
        }
      }
      return Win32.S_FALSE; 
    }
    /// <summary>
    /// Tells the site this band has focus, ignoring any error from it, then posts the same 11778
    /// message as UIActivateIO.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {              
      base.OnGotFocus(e);      
      if (BandObjectSite != null)
      {
        try
        {
          BandObjectSite.OnFocusChangeIS(this, 1);
        }
        catch
        {
        }
      }            
      if (nativeWindow != null)
      {
        Win32.PostMessage(nativeWindow.Handle, 11778u, IntPtr.Zero, IntPtr.Zero);
      }          
    }
    protected override void OnLostFocus(EventArgs e)
    {             
      base.OnLostFocus(e);      
    }
    /// <summary>
    /// WM_SETFOCUS, button-down on the bar, and WM_PARENTNOTIFY carrying a child's button-down all
    /// run InvokeGotFocus, so the site hears about focus even when a child control takes it.
    /// </summary>
    protected override void WndProc(ref Message m)
    {    
      if (m.Msg == (int) Win32.WM.WM_SETFOCUS)  
      {        
        InvokeGotFocus(this, EventArgs.Empty);
      }
      else if (m.Msg == (int) Win32.WM.WM_PARENTNOTIFY) 
      {
        if(((IntPtr)m.WParam).ToInt32() == (int) Win32.WM.WM_LBUTTONDOWN || ((IntPtr)m.WParam).ToInt32() == (int) Win32.WM.WM_RBUTTONDOWN) 
        {
          InvokeGotFocus(this, EventArgs.Empty);
        }
      }
      else if (m.Msg == (int) Win32.WM.WM_LBUTTONDOWN || m.Msg == (int) Win32.WM.WM_RBUTTONDOWN)
      {
        InvokeGotFocus(this, EventArgs.Empty);
      }
      base.WndProc (ref m);
    }
    /// <summary>
    /// With the theme module loaded and themes active, the parent draws its themed background into
    /// the bar's area so the bar blends with it; otherwise default painting is used. The device
    /// context is released in finally.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      if (hThemeModule != IntPtr.Zero && !DesignMode && IsThemeActive())
      {
        IntPtr hDC = IntPtr.Zero;
        Win32.RECT rc = new Win32.RECT(0, 0, this.Width, this.Height);
        try
        {
          hDC = e.Graphics.GetHdc();
          DrawThemeParentBackground(Handle, hDC, ref rc);
        }
        finally
        {
          if (hDC != IntPtr.Zero)
          {
            e.Graphics.ReleaseHdc(hDC);
          }
        }
      }
      else
      {
        base.OnPaintBackground(e);
      }
    }
    /// <summary>
    /// OnError runs first, and the dialog appears only if no handler set Handled. Wrapped handler
    /// exceptions (ADXIEExternalException) get text naming the module; other exceptions are
    /// described as library errors.
    /// </summary>
    internal override void DoError(object sender, Exception e)
    {
      ADXIEErrorEventArgs a = new ADXIEErrorEventArgs(e);
      if (this.OnError != null)
      {
        this.OnError(a);
      }
      if (!a.Handled)
      {
        string detailsText = string.Empty;
        if (e is ADXIEExternalException)
        {
          detailsText = string.Format("An error occured in the code of the {0} Browser extension. See 'Details' section to get more detailed information about the error.", this.moduleName);
        }
        else
        {
          detailsText = "An error occured in the code of ObroVik library. See 'Details' section to get more detailed information about the error.";
        }
        OBDELIXExceptionManager.ShowDialog(String.Format("{0} error: the Browser extension has fired an exception. ", sender.GetType().FullName), detailsText, e, MessageBoxButtons.OK, MessageBoxIcon.Error, OBDELIXExceptionManager.UserErrorDefaultButton.Default);
      }
    }
    internal override void DoIEBarActivate()
    {
      if (this.OnActivate != null)
      {
        try
        {
          this.OnActivate(this, EventArgs.Empty);
        }
        catch (Exception e)
        {
          DoError(this, ADXIEExternalException.Wrap(e));
        }
      }
    }
    internal override void DoIEBarDeactivate()
    {
      if (this.OnDeactivate != null)
      {
        try
        {
          this.OnDeactivate(this, EventArgs.Empty);
        }
        catch (Exception e)
        {
          DoError(this, ADXIEExternalException.Wrap(e));
        }
      }
    }
    internal override void DoOnSendMessage(Message msg)
    {
      if (this.OnSendMessage != null)
      {
        try
        {
          ADXIESendMessageEventArgs e = new ADXIESendMessageEventArgs(msg.Msg, msg.WParam, msg.LParam);
          this.OnSendMessage(e);
        }
        catch (Exception e)
        {
          DoError(this, ADXIEExternalException.Wrap(e));
        }
      }
    }
    /// <summary>
    /// index is a position in the shortcuts value list, which is ordered by the upper-cased
    /// shortcut text. Any exception, including an index out of range, goes to DoError.
    /// </summary>
    internal override void DoShortcutAction(int index)
    {
      try
      {
        ADXIEKeyboardShortcut sh = this.shortcuts.GetValueList()[index] as ADXIEKeyboardShortcut;
        sh.DoAction();
      }
      catch (Exception e)
      {
        DoError(this, ADXIEExternalException.Wrap(e));
      }
    }
    internal override void DoMouseActivate(int x, int y)
    {
    }
    /// <summary>
    /// Called during COM registration of the type. If HKCR\CLSID\{guid} exists, the machine-wide
    /// key is updated; otherwise the per-user Software\Classes\CLSID key is. A non-empty MenuText
    /// becomes the class key's default value before SetInprocServer runs.
    /// </summary>
    [ComRegisterFunction]
    internal static void RegisterIEBarInternal(Type t)
    {
      bool isRoot = false;
      string idStr = t.GUID.ToString("B");
      using (OBDELIXRegistry key = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID\\" + idStr, false))
      {
        if (key.CurrentKey != null)
        {
          isRoot = true;
        }
      }
      if (isRoot)
      {
      using (OBDELIXRegistry k = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID\\" + idStr, true))
      {
        if (k.CurrentKey != null)
        {
          string menuValue = (string) k.CurrentKey.GetValue("MenuText", string.Empty);
          if (menuValue != string.Empty)
          {
            k.CurrentKey.SetValue(null, (object) menuValue);
          }
          ADXIEBar.SetInprocServer(k, t, menuValue, "{F310E97F-0955-40a0-88B4-4F56570515F9}");
        }
      }
      }
      else
      {
        using (OBDELIXRegistry k = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes\\CLSID\\" + idStr, true))
        {
          if (k.CurrentKey != null)
          {
            string menuValue = (string) k.CurrentKey.GetValue("MenuText", string.Empty);
            if (menuValue != string.Empty)
            {
              k.CurrentKey.SetValue(null, (object) menuValue);
            }
            ADXIEBar.SetInprocServer(k, t, menuValue, "{F310E97F-0955-40a0-88B4-4F56570515F9}");
          }
        }
      }
    }
    private static void SetInprocServer(OBDELIXRegistry key, Type t, string menuValue, string objectType)
    {
      using (OBDELIXRegistry iks = OBDELIXRegistry.OpenSubKey(key, "InprocServer32", true))
      {
        if (iks.CurrentKey != null)
        {
          bool bFileExists = false;
          string inprocServer = string.Empty;
          inprocServer = (string) iks.CurrentKey.GetValue("CodeBase", string.Empty);
          if (inprocServer == string.Empty)
          {
            inprocServer = t.Assembly.CodeBase;
          }
          inprocServer = inprocServer.Replace("file:///", string.Empty);
          inprocServer = Path.GetDirectoryName(inprocServer);
          string obdelixLoader = Path.Combine(inprocServer, "adxloader.dll");
          bFileExists = File.Exists(obdelixLoader);
          if (!bFileExists)
          {
            obdelixLoader = Path.Combine(inprocServer, "adxloader." + t.Assembly.GetName().Name + ".dll");
            bFileExists = File.Exists(obdelixLoader);
          }
          if (bFileExists)
          {
            iks.CurrentKey.SetValue("", obdelixLoader);
            string pubKeyToken = string.Empty;
            // Each token byte becomes two hex digits; for example the bytes 0x0A and 0xFF give
            // "0AFF".
            byte[] tokenArr = t.Assembly.GetName().GetPublicKeyToken();
            if (tokenArr != null)
            {
              for (int i = 0; i < tokenArr.GetLength(0); i++)
              {
                pubKeyToken += string.Format("{0:X2}", tokenArr[i]);
              }
            }
            if (pubKeyToken != string.Empty)
            {
              iks.CurrentKey.SetValue("Assembly", t.Assembly.GetName().Name + ", PublicKeyToken=" + pubKeyToken);
            }
            else
            {
              iks.CurrentKey.SetValue("Assembly", t.Assembly.GetName().Name);
            }
            iks.CurrentKey.DeleteSubKey(t.Assembly.GetName().Version.ToString(4), false);
            // Overwrites the class key's default value with menuValue, even when it is empty.
            key.CurrentKey.SetValue("", menuValue);
            key.CurrentKey.SetValue("ObjectType", objectType); 
          }
          else
          {
            string value = (string) iks.CurrentKey.GetValue("", string.Empty);
            if (ObroVik.IE.Globals.CompareOBDELIXStrings(value, "mscoree.dll"))
            {
              iks.CurrentKey.SetValue("", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "mscoree.dll"));
            }
          }
        }
      }
    }
    /// <summary>
    /// Uses the same machine-wide or per-user choice as registration and deletes the whole
    /// CLSID\{guid} subtree; failures are swallowed.
    /// </summary>
    [ComUnregisterFunction]
    internal static void UnregisterIEBarInternal(Type t)
    {
      bool isRoot = false;
      string idStr = t.GUID.ToString("B");
      using (OBDELIXRegistry key = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID\\" + idStr, false))
      {
        if (key.CurrentKey != null)
        {
          isRoot = true;
        }
      }
      if (isRoot)
      {
        using (OBDELIXRegistry clsidKey = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID", true))
        {
          if (clsidKey.CurrentKey != null) 
          {
            try
            {
              clsidKey.CurrentKey.DeleteSubKeyTree(idStr);
            }
            catch {}
          }
        }
      }
      else
      {
        using (OBDELIXRegistry clsidKey = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes\\CLSID", true))
        {
          if (clsidKey.CurrentKey != null) 
          {
            try
            {
              clsidKey.CurrentKey.DeleteSubKeyTree(idStr);
            }
            catch {}
          }
        }
      }
    }
    /// <summary>
    /// Only the first call with disposing set does cleanup. Outside registration mode it frees the
    /// delegate handles and removes this bar type's item from the constructing thread's module.
    /// Exceptions in this cleanup are swallowed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (!this.disposed)
        {
          this.disposed = true;
          try
          {
            this.components.Dispose();
            if (!this.isRegmode)
            {
              if (this.keyboardProcHandle1.IsAllocated)
              {
                this.keyboardProcHandle1.Free();
              }
              if (this.keyboardProcHandle2.IsAllocated)
              {
                this.keyboardProcHandle2.Free();
              }
              if (this.sendAsyncProcHandle.IsAllocated)
              {
                this.sendAsyncProcHandle.Free();
              }
              lock(ADXIEModule.CurrentInstance)
              {
                if (ADXIEModule.CurrentInstance.ContainsKey(this.currentThread))
                {
                  ADXIEModule module = ADXIEModule.CurrentInstance[this.currentThread] as ADXIEModule;
                  int idx = module.Bars.IndexOf(this.GetType().FullName);
                  if (idx != -1)
                  {
                    module.Bars.RemoveAt(idx);
                  }
                }
              }
            }
          }
          catch
          {
          }
          finally
          {
            GC.SuppressFinalize(this);
          }
        }
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Does nothing in registration mode. Otherwise it records the thread id. If that thread has no
    /// module yet, it reads a type name from the default value of Explorer Bars\{guid}, under HKLM
    /// when HKCR\CLSID\{guid} exists and otherwise under HKCU, then creates that type from this
    /// assembly. It then copies the module name, and the title and size limits of the matching bar
    /// item, and registers this instance with that item. Any exception leaves the defaults.
    /// </summary>
    private void InitializeComponent()
    {
      if (!this.isRegmode)
      {
        this.currentThread = Win32.GetCurrentThreadId();
        this.components = new System.ComponentModel.Container();
        this.AutoScaleMode = AutoScaleMode.Font;
        try
        {
          if (ADXIEModule.CurrentInstance != null)
          {
            lock(ADXIEModule.CurrentInstance)
            {
            if (!ADXIEModule.CurrentInstance.ContainsKey(this.currentThread))
            {
              bool isRoot = false;
              string idStr = this.GetType().GUID.ToString("B");
              using (OBDELIXRegistry key = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID\\" + idStr, false))
              {
                if (key.CurrentKey != null)
                {
                  isRoot = true;
                }
              }
              OBDELIXRegistry root = null;
              if (isRoot)
              {
                root = OBDELIXRegistry.LocalMachine;
              }
              else
              {
                root = OBDELIXRegistry.CurrentUser;
              }
              using (OBDELIXRegistry key = OBDELIXRegistry.OpenSubKey(root, "Software\\Microsoft\\Internet Explorer\\Explorer Bars", false))
              {
                if (key.CurrentKey != null)
                {
                  using (OBDELIXRegistry sk = OBDELIXRegistry.OpenSubKey(key, idStr, false))
                  {
                    if (sk.CurrentKey != null)
                    {
                      string typeName = (string) sk.CurrentKey.GetValue(string.Empty, string.Empty);
                      Type moduleType = this.GetType().Assembly.GetType(typeName, false);
                      if (moduleType != null)
                      {
                        ADXIEModule.CurrentInstance[this.currentThread] = Activator.CreateInstance(moduleType) as ADXIEModule;
                      }
                    }
                  }
                }
              }
            }
            if (ADXIEModule.CurrentInstance.ContainsKey(this.currentThread))
            {
              ADXIEModule module = ADXIEModule.CurrentInstance[this.currentThread] as ADXIEModule;
              this.moduleName = module.ModuleName;
              int idx = module.Bars.IndexOf(this.GetType().FullName);
              if (idx != -1)
              {
                ADXIEBarItem b = module.Bars[idx];
                b.SetBarObj(this);
                this.title = b.Title;
                this.minSize = b.MinSize;
                this.maxSize = b.MaxSize;
              }
            }
            }
          }
        }
        catch
        {
        }
      }
    }
  }
}
