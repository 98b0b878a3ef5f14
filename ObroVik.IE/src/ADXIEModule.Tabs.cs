/*
 * Handles Internet Explorer tab switching, toolbar button injection, messaging between module
 * instances and the COM site connection for a browser extension module, with one module kept per
 * tab thread. SetSite sets everything up: it gets the browser and tab window from the site,
 * registers the module per thread in CurrentInstance, and creates the message window nativeWindow
 * and three retry timers. It also sets up the DirectUI connection through MainThreadWindows and
 * the optional keyboard hooks. Public tab commands such as TabFirst only post a message to
 * nativeWindow, while the internal Do* methods raise onTabChanging, write nativeWindow's handle
 * into the shared lpSubClassID buffer and send numbered messages to hwndDirectUI.
 * DoResetTabChangeRequest either completes a request (retVal 1 or -1) or passes its string pointer
 * to a timer that reposts it after 100 ms. Exceptions from user event handlers are wrapped and
 * passed to DoError, which shows a dialog unless onError marks them handled.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Timers;
using System.Text;

namespace ObroVik.IE
{
    #region ADXIEModule

    public partial class ADXIEModule : Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
    {
        #region Public methods
        /// <summary>
        /// Starts a title-marked tab change. It refreshes htmlDocObj, tags the page title with the
        /// thread id, copies the final title to unmanaged memory and sends it with message to
        /// hwndDirectUI. Nothing happens without a document or without nativeWindow. The unmanaged
        /// string is not freed here.
        /// </summary>
        internal void DoTabChange(uint message)
        {
            if (this.ieObj != null)
            {
                // Document is read late-bound through reflection on the COM object, so htmlDocObj
                // is replaced on every call and may be null when the browser returns no document.
                this.htmlDocObj = this.ieObj.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, this.ieObj, null);
            }
            if (this.htmlDocObj != null && this.nativeWindow != null)
            {
                String docTitle = String.Empty;
                try
                {
                    // A failure reading the title is ignored and leaves docTitle empty, which
                    // later makes the caption text the title that gets marked.
                    docTitle = Convert.ToString(this.htmlDocObj.GetType().InvokeMember("title", BindingFlags.GetProperty, null, this.htmlDocObj, null));
                }
                catch { }
                StringBuilder sb = new StringBuilder(32768);
                // Reads the tab window's caption into a 32768-character buffer; this caption is
                // compared with the document title below.
                Win32.GetWindowText(this.hwndTabWindow, sb, 32768);
                String title = sb.ToString();
                // The browser suffix is cut only when found after position 0, so a caption that
                // lacks it or starts with it is kept whole. Example: "News - Windows Internet
                // Explorer" gives index 4 and title "News".
                int ind = Globals.IndexOfOBDELIXString(title, " - Windows Internet Explorer");
                if (ind > 0)
                {
                    title = title.Substring(0, ind);
                }
                // ext is the marker appended to titles, for example " [1234]" on thread 1234;
                // DoResetTabChangeRequest searches for the same text to strip it again.
                String ext = " [" + currentThread.ToString() + "]";
                // The title is marked only when the page has no title of its own or its title
                // matches the caption according to Globals.CompareOBDELIXStrings. Otherwise title
                // stays the caption text without a marker.
                bool markTitle = String.IsNullOrEmpty(docTitle) || Globals.CompareOBDELIXStrings(title, docTitle);
                if (String.IsNullOrEmpty(docTitle))
                {
                    docTitle = title;
                }
                if (markTitle)
                {
                    title = docTitle + ext;
                    try
                    {
                        // The marked title is written into the document and read back. If the
                        // document did not keep it, or the write throws, title falls back to the
                        // unmarked docTitle. Example: docTitle "News" on thread 1234 gives "News
                        // [1234]", which is kept only if the read-back matches.
                        this.htmlDocObj.GetType().InvokeMember("title", BindingFlags.SetProperty, null, this.htmlDocObj, new Object[] { title });
                        String check = Convert.ToString(this.htmlDocObj.GetType().InvokeMember("title", BindingFlags.GetProperty, null, this.htmlDocObj, null));
                        if (!Globals.CompareOBDELIXStrings(check, title))
                        {
                            title = docTitle;
                        }
                    }
                    catch
                    {
                        title = docTitle;
                    }
                }
                // Unicode copy in HGlobal memory, passed as wParam of the second message below;
                // DoResetTabChangeRequest releases such pointers with FreeHGlobal, matching this
                // allocation.
                IntPtr lpszStr = Marshal.StringToHGlobalUni(title);
                // onTabChanging runs before any message reaches hwndDirectUI; its exceptions are
                // wrapped and reported through DoError without stopping the change.
                if (this.onTabChanging != null)
                {
                    try
                    {
                        this.onTabChanging(this);
                    }
                    catch (Exception e)
                    {
                        this.DoError(this, ADXIEExternalException.Wrap(e));
                    }
                }
                // The lpSubClassID buffer comes from the MainThreadWindows entry shared by every
                // module under the same parent window. Its second 32-bit slot (offset 4) therefore
                // has to be rewritten with this module's nativeWindow handle before each send.
                Marshal.WriteInt32((IntPtr)(lpSubClassID.ToInt32() + 4), this.nativeWindow.Handle.ToInt32());
                // 11792 is sent first without a string, then the caller's message with the title
                // pointer. Both are synchronous and carry the lpSubClassID buffer as lParam.
                Win32.SendMessage(this.hwndDirectUI, 11792u, 0, lpSubClassID.ToInt32());
                Win32.SendMessage(this.hwndDirectUI, message, lpszStr.ToInt32(), lpSubClassID.ToInt32());
            }
        }
        #region Tab Change Request
        /// <summary>
        /// Completes or retries a tab change request. retVal 1 or -1 completes it: the marker is
        /// removed from the returned title, the document title is restored, onTabChanged is raised
        /// with true for 1 and false for -1, and the string is freed. Any other retVal passes the
        /// pointer to the timer that matches message.
        /// </summary>
        internal void DoResetTabChangeRequest(uint message, IntPtr lpszStr, int retVal)
        {
            String toTitle = String.Empty;
            if (retVal == 1 || retVal == -1)
            {
                if (lpszStr != IntPtr.Zero)
                {
                    try
                    {
                        toTitle = Marshal.PtrToStringUni(lpszStr);
                        String ext = " [" + currentThread.ToString() + "]";
                        // A marker at index 0 means the title was only the marker, so the document
                        // gets an empty title. Example: "News [1234]" gives index 4 and becomes
                        // "News". Without a marker the title is written back unchanged.
                        int ind = Globals.IndexOfOBDELIXString(toTitle, ext);
                        if (ind == 0)
                        {
                            toTitle = String.Empty;
                        }
                        else if (ind > 0)
                        {
                            toTitle = toTitle.Substring(0, ind);
                        }
                        // Restoring the title on the late-bound document may throw; that is
                        // ignored so onTabChanged still fires.
                        try
                        {
                            this.htmlDocObj.GetType().InvokeMember("title", BindingFlags.SetProperty, null, this.htmlDocObj, new Object[]{ toTitle });
                        }
                        catch { }
                        if (this.onTabChanged != null)
                        {
                            try
                            {
                                this.onTabChanged(this, retVal == 1 ? true : false);
                            }
                            catch (Exception e)
                            {
                                this.DoError(this, ADXIEExternalException.Wrap(e));
                            }
                        }
                    }
                    finally
                    {
                        // The finally releases the StringToHGlobalUni buffer on completion even
                        // when reading or restoring the title throws.
                        Marshal.FreeHGlobal(lpszStr);
                    }
                }
            }
            else
            {
                // Only 11790, 11789 and 11783 are retried, each by its own timer. The timer keeps
                // the pointer in lpData1 and later reposts the same message with it, so the string
                // passes on to that repeated request. Any other message value leaves the pointer
                // untouched here.
                switch (message)
                {
                    case 11790:
                        tmPrev.lpData1 = lpszStr;
                        tmPrev.Enabled = true;
                        break;
                    case 11789:
                        tmNext.lpData1 = lpszStr;
                        tmNext.Enabled = true;
                        break;
                    case 11783:
                        tmActivate.lpData1 = lpszStr;
                        tmActivate.Enabled = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Retry callback for 11790. It disables its timer first, so each arming produces exactly
        /// one repost. It then refreshes nativeWindow's handle in the shared buffer and posts,
        /// rather than sends, the stored string pointer. Without nativeWindow nothing is posted.
        /// </summary>
        private void OnTimedEventPrev(Object source, ElapsedEventArgs e)
        {
            tmPrev.Enabled = false;
            if (this.nativeWindow != null)
            {
                Marshal.WriteInt32((IntPtr)(this.lpSubClassID.ToInt32() + 4), this.nativeWindow.Handle.ToInt32());
                Win32.PostMessage(this.hwndDirectUI, 11790u, ((MyTimer)source).lpData1, this.lpSubClassID);
            }
        }
        /// <summary>
        /// Same retry path for 11789, using tmNext and the pointer stored in it.
        /// </summary>
        private void OnTimedEventNext(Object source, ElapsedEventArgs e)
        {
            tmNext.Enabled = false;
            if (this.nativeWindow != null)
            {
                Marshal.WriteInt32((IntPtr)(this.lpSubClassID.ToInt32() + 4), this.nativeWindow.Handle.ToInt32());
                Win32.PostMessage(this.hwndDirectUI, 11789u, ((MyTimer)source).lpData1, this.lpSubClassID);
            }
        }
        /// <summary>
        /// Same retry path for 11783, using tmActivate and the pointer stored in it.
        /// </summary>
        private void OnTimedEventActivate(Object source, ElapsedEventArgs e)
        {
            tmActivate.Enabled = false;
            if (this.nativeWindow != null)
            {
                Marshal.WriteInt32((IntPtr)(this.lpSubClassID.ToInt32() + 4), this.nativeWindow.Handle.ToInt32());
                Win32.PostMessage(this.hwndDirectUI, 11783u, ((MyTimer)source).lpData1, this.lpSubClassID);
            }
        }
        #endregion
        /// <summary>
        /// Requests a switch to the first tab only when tabbed browsing and quick tabs are both
        /// enabled. It posts 11794 to this module's own nativeWindow and returns at once, so the
        /// switch happens later when that window processes the message.
        /// </summary>
        public void TabFirst()
        {
            lock (this)
            {
                if (IsTabbedBrowsingEnabled() && IsQuickTabsEnabled())
                {
                    SendMessage(11794, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }
        /// <summary>
        /// Performs the first-tab switch: onTabChanging, a refresh of nativeWindow's handle in the
        /// shared buffer, a synchronous 11787 to hwndDirectUI, then onTabChanged with true. The
        /// SendMessage result is not examined, and nothing runs without nativeWindow.
        /// </summary>
        internal void DoTabFirst()
        {
            if (this.nativeWindow != null)
            {
                if (this.onTabChanging != null)
                {
                    try
                    {
                        this.onTabChanging(this);
                    }
                    catch (Exception e)
                    {
                        this.DoError(this, ADXIEExternalException.Wrap(e));
                    }
                }
                Marshal.WriteInt32((IntPtr)(lpSubClassID.ToInt32() + 4), this.nativeWindow.Handle.ToInt32());
                Win32.SendMessage(this.hwndDirectUI, 11787u, 0, lpSubClassID.ToInt32());
                if (this.onTabChanged != null)
                {
                    try
                    {
                        this.onTabChanged(this, true);
                    }
                    catch (Exception e)
                    {
                        this.DoError(this, ADXIEExternalException.Wrap(e));
                    }
                }
            }
        }

        /// <summary>
        /// Last-tab counterpart of TabFirst, posting 11795 under the same two conditions.
        /// </summary>
        public void TabLast()
        {
            lock (this)
            {
                if (IsTabbedBrowsingEnabled() && IsQuickTabsEnabled())
                {
                    SendMessage(11795, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }
        /// <summary>
        /// Last-tab switch sending 11788. It does not test nativeWindow and sends the lpSubClassID
        /// buffer as it currently stands, without writing a handle into it first. onTabChanged is
        /// raised with true once SendMessage returns.
        /// </summary>
        internal void DoTabLast()
        {
            if (this.onTabChanging != null)
            {
                try
                {
                    this.onTabChanging(this);
                }
                catch (Exception e)
                {
                    this.DoError(this, ADXIEExternalException.Wrap(e));
                }
            }
            Win32.SendMessage(hwndDirectUI, 11788u, 0, lpSubClassID.ToInt32());
            if (this.onTabChanged != null)
            {
                try
                {
                    this.onTabChanged(this, true);
                }
                catch (Exception e)
                {
                    this.DoError(this, ADXIEExternalException.Wrap(e));
                }
            }
        }
        /// <summary>
        /// Subclasses the Command Bar toolbar and its parent only when message 1049 for BUTTON_CID
        /// returns -1, which is the same test WindowProc applies before appending the button.
        /// </summary>
        private void Install()
        {
            IntPtr toolbar = GetToolBarHWND();
            if (Win32.SendMessage(toolbar, 1049u, (int)BUTTON_CID, 0) == -1)
            {
                // The delegates are kept in fields because the pointer from
                // GetFunctionPointerForDelegate does not keep a delegate alive. If a delegate were
                // collected, the window would call into freed code.
                newWndProc = new ObroVik.IE.Win32.WndProc(WindowProc);
                // SetWindowLong returns the previous procedure; WindowProc chains every message to
                // it and reinstalls it on WM_NCDESTROY.
                oldWndProc = Win32.SetWindowLong(toolbar, Win32.GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(newWndProc));

                IntPtr parent = GetToolBarParentHWND(toolbar);

                newWndProcParent = new ObroVik.IE.Win32.WndProc(WindowProcParent);
                oldWndProcParent = Win32.SetWindowLong(parent, Win32.GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(newWndProcParent));
            }
        }

        private IntPtr GetToolBarParentHWND(IntPtr hwnd)
        {
            return Win32.GetParent(hwnd);
        }

        /// <summary>
        /// Finds the first child of the process's main window whose class is ToolbarWindow32 and
        /// whose caption is "Command Bar", both compared with CompareOBDELIXStrings. The callback
        /// returns false to stop enumerating at the match. Both exits return hwndToolbar, which
        /// stays IntPtr.Zero when nothing matches.
        /// </summary>
        private IntPtr GetToolBarHWND()
        {
            IntPtr hwndToolbar = IntPtr.Zero;
            if (!Win32.EnumChildWindows(Process.GetCurrentProcess().MainWindowHandle, delegate(IntPtr hWndEnum, IntPtr param)
            {
                StringBuilder sb = new StringBuilder(256);
                Win32.GetClassName(hWndEnum, sb, sb.Capacity);
                if (sb.ToString().CompareOBDELIXStrings("ToolbarWindow32"))
                {
                    // The same StringBuilder is reused, so GetWindowText overwrites the class name
                    // just compared.
                    Win32.GetWindowText(hWndEnum, sb, sb.Capacity);
                    if (sb.ToString().CompareOBDELIXStrings("Command Bar"))
                    {
                        hwndToolbar = hWndEnum;
                        return false;
                    }
                }
                return true;
            }, (IntPtr)0))
            {
                return hwndToolbar;
            }
            return hwndToolbar;
        }

        /// <summary>
        /// Builds the description of the injected button with command id BUTTON_CID and caption
        /// "Button". Each call allocates a new unmanaged copy of the caption with
        /// StringToHGlobalAuto and stores its address as an int in iString.
        /// </summary>
        private Win32.TBBUTTON getButton()
        {
            Win32.TBBUTTON tb = new ObroVik.IE.Win32.TBBUTTON();
            tb.fsStyle = 64;
            tb.iString = (int)Marshal.StringToHGlobalAuto("Button");
            tb.idCommand = (int)BUTTON_CID;
            tb.fsState = 21;
            return tb;
        }

        /// <summary>
        /// Subclass procedure for the toolbar. It intercepts TB_ADDBUTTONSW to append the module's
        /// button to the batch being added and restores the previous procedure on WM_NCDESTROY.
        /// Every message is forwarded to oldWndProc, with wParam and lParam replaced when a button
        /// was appended.
        /// </summary>
        private int WindowProc(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            // If this is the message that gets the buttons
            if (msg == Win32.TB_ADDBUTTONSW)
            {
                // Checked again for each batch, so the button is appended only while the toolbar
                // does not yet report BUTTON_CID.
                if (Win32.SendMessage(hwnd, 1049u, (int)BUTTON_CID, 0) == -1)
                {
                    // Resize the lParam buffer to hold our button
                    object[] oTemp = MarshalEx.PtrToStructureArray((IntPtr)lParam, typeof(Win32.TBBUTTON), (int)wParam++);
                    // wParam++ hands the original count to the reader and only then increments it.
                    // Example: a batch of 5 reads 5 entries, wParam becomes 6, entries 0 to 4 are
                    // copied and getButton fills index 5.
                    object[] oReplacement = new object[wParam];
                    for (int i = 0; i < wParam - 1; i++)
                        oReplacement[i] = oTemp[i];
                    // Create our button
                    oReplacement[wParam - 1] = getButton();
                    // Copy to IntPtr
                    lParam = (int)Marshal.AllocCoTaskMem((int)(wParam * Marshal.SizeOf(typeof(ObroVik.IE.Win32.TBBUTTON))));
                    // The enlarged array goes into a new CoTaskMem block whose address replaces
                    // lParam, so the original procedure gets the new count and this buffer instead
                    // of the caller's.
                    MarshalEx.StructureArrayToPtr((IntPtr)lParam, oReplacement);
                }
            }
            // If this is the last message sent to the toolbar, restore its wndproc
            else if (msg == Win32.WM_NCDESTROY)
            {
                // Reinstalling the previous procedure before the final forward detaches this
                // subclass as the window is destroyed.
                Win32.SetWindowLong(hwnd, Win32.GWL_WNDPROC, oldWndProc);
            }
            // Pass the message to the rightful wndproc
            return Win32.CallWindowProc(oldWndProc, hwnd, msg, wParam, lParam);
        }
        /// <summary>
        /// Subclass procedure for the toolbar's parent, which receives the toolbar's WM_NOTIFY
        /// messages. For TBN_GETBUTTONINFO on item 1 it answers with the injected button and
        /// returns 1 without forwarding. Every other message goes to oldWndProcParent, and
        /// WM_NCDESTROY first reinstalls that procedure.
        /// </summary>
        private int WindowProcParent(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            // If the message is a notification
            if (msg == Win32.WM_NOTIFY)
            {
                Win32.NMHDR hdr = new Win32.NMHDR();
                // Only the common NMHDR header is read first; the larger NMTOOLBAR is unmarshalled
                // once the notification code is known.
                Marshal.PtrToStructure((IntPtr)lParam, hdr);
                if (hdr.code == ObroVik.IE.Win32.TBN_DROPDOWN)
                {
                    ObroVik.IE.Win32.NMTOOLBAR nmtb = (ObroVik.IE.Win32.NMTOOLBAR)Marshal.PtrToStructure((IntPtr)lParam, typeof(ObroVik.IE.Win32.NMTOOLBAR));
                    if (nmtb.iItem == BUTTON_CID)
                    {
                    }
                }
                else if (hdr.code == ObroVik.IE.Win32.TBN_GETBUTTONINFO)
                {
                    ObroVik.IE.Win32.NMTOOLBAR nmtb = (ObroVik.IE.Win32.NMTOOLBAR)Marshal.PtrToStructure((IntPtr)lParam, typeof(ObroVik.IE.Win32.NMTOOLBAR));
                    String st = Marshal.PtrToStringAuto((IntPtr)nmtb.tbButton.iString);
                    if (nmtb.iItem == 1)
                    {
                        ObroVik.IE.Win32.TBBUTTON tb = getButton();
                        nmtb.tbButton = tb;
                        nmtb.cchText = 6; // strlen("Button")
                        nmtb.pszText = (IntPtr)tb.iString;
                        // The filled NMTOOLBAR is marshalled back over the notification's own
                        // memory, so the toolbar reads the answer from lParam. cchText 6 matches
                        // the six characters of the caption.
                        Marshal.StructureToPtr(nmtb, (IntPtr)lParam, true);
                        return 1;
                    }
                }
            }
            else if (msg == Win32.WM_NCDESTROY)
            {
                Win32.SetWindowLong(hwnd, Win32.GWL_WNDPROC, oldWndProcParent);
            }
            return Win32.CallWindowProc(oldWndProcParent, hwnd, msg, wParam, lParam);
        }
        /// <summary>
        /// Despite its name it posts rather than sends: the message is queued to this module's
        /// nativeWindow and the call returns at once. With no nativeWindow it does nothing, and
        /// lock(this) serialises it with the other public methods.
        /// </summary>
        public void SendMessage(int message, IntPtr wParam, IntPtr lParam)
        {
            lock (this)
            {
                if (nativeWindow != null)
                {
                    Win32.PostMessage(this.nativeWindow.Handle, (uint)message, wParam, lParam);
                }
            }
        }
        /// <summary>
        /// Posts to whatever handle is given, without checking that it belongs to a module.
        /// </summary>
        public void SendMessageToInstance(IntPtr nativeHandle, int message, IntPtr wParam, IntPtr lParam)
        {
            lock (this)
            {
                Win32.PostMessage(nativeHandle, (uint)message, wParam, lParam);
            }
        }
        /// <summary>
        /// Broadcasts by posting to every window FindWindow finds under the module's full type
        /// name, the same name SetSite passes to InternalMessaging when it creates nativeWindow.
        /// </summary>
        public void SendMessageToAll(int message, IntPtr wParam, IntPtr lParam)
        {
            lock (this)
            {
                FindWindow findWindow = new FindWindow(IntPtr.Zero, 0, null, this.GetType().FullName);
                if (findWindow.Handles.Count > 0)
                {
                    foreach (IntPtr hwnd in findWindow.Handles)
                    {
                        Win32.PostMessage(hwnd, (uint)message, wParam, lParam);
                    }
                }
            }
        }
        /// <summary>
        /// Returns message-window handles by scope. nwfAll searches by the module's type name,
        /// nwfProcess lists the nativeWindow handle of every module in CurrentInstance, and
        /// nwfMainWindow keeps only modules whose MainWindowHandle equals this one's. The
        /// CurrentInstance lock is taken inside lock(this) and is the same registry lock SetSite
        /// holds.
        /// </summary>
        public IntPtr[] FindNativeWindows(ADXIENativeWindowsFilter filter)
        {
            lock (this)
            {
                switch (filter)
                {
                    case ADXIENativeWindowsFilter.nwfAll:
                        {
                            FindWindow findWindow = new FindWindow(IntPtr.Zero, 0, null, this.GetType().FullName);
                            if (findWindow.Handles.Count > 0)
                            {
                                IntPtr[] Hwnd = new IntPtr[findWindow.Handles.Count];
                                findWindow.Handles.CopyTo(Hwnd);
                                return Hwnd;
                            }
                        }
                        break;
                    case ADXIENativeWindowsFilter.nwfProcess:
                        {
                            lock (ADXIEModule.CurrentInstance)
                            {
                                // CurrentInstance holds one module per thread id, as SetSite
                                // registers them, so this array has one handle per registered tab
                                // thread.
                                IntPtr[] arrByProcess = new IntPtr[ADXIEModule.CurrentInstance.Count];
                                for (int i = 0; i < ADXIEModule.CurrentInstance.Count; i++)
                                {
                                    ADXIEModule addinModule = ADXIEModule.CurrentInstance.GetValueList()[i] as ADXIEModule;
                                    arrByProcess[i] = addinModule.NativeWindowHandle;
                                }
                                return arrByProcess;
                            }
                        }
                    case ADXIENativeWindowsFilter.nwfMainWindow:
                        {
                            lock (ADXIEModule.CurrentInstance)
                            {
                                ArrayList arrByWindow = new ArrayList();
                                for (int i = 0; i < ADXIEModule.CurrentInstance.Count; i++)
                                {
                                    ADXIEModule addinModule = ADXIEModule.CurrentInstance.GetValueList()[i] as ADXIEModule;
                                    if (addinModule.MainWindowHandle.Equals(this.MainWindowHandle))
                                    {
                                        arrByWindow.Add(addinModule.NativeWindowHandle);
                                    }
                                }
                                if (arrByWindow.Count > 0)
                                {
                                    IntPtr[] hwndArray = new IntPtr[arrByWindow.Count];
                                    arrByWindow.CopyTo(hwndArray);
                                    return hwndArray;
                                }
                            }
                        }
                        break;
                }
                // Reached when nwfAll or nwfMainWindow finds nothing, or for any other filter
                // value, so callers get an empty array rather than null.
                return new IntPtr[] { };
            }
        }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// Overridden to supply the container whose ADXIEKeyboardShortcut components SetSite
        /// indexes; the base returns null, so no shortcuts get registered.
        /// </summary>
        public virtual IContainer GetContainer()
        {
            return null;
        }
        #endregion


        /// <summary>
        /// COM calls this with a site to connect and with null to disconnect, and both paths run
        /// under the CurrentInstance lock. Connecting follows a fixed order: browser object and tab
        /// window, per-thread registration, context-menu registry copy, events, nativeWindow,
        /// timers, DirectUI connection, onConnect, shortcuts, hooks, and last the posted 11782. A
        /// COMException at any step silently abandons the steps after it.
        /// </summary>
        void IObjectWithSite.SetSite(object site)
        {
            lock (ADXIEModule.CurrentInstance)
            {
                if (site != null)
                {
                    this.BandObjectSite = site as IServiceProviderCOM;
                    if (this.BandObjectSite != null)
                    {
                        Guid guid1 = ExplorerGUIDs.IID_IWebBrowserApp;
                        Guid guid2 = ExplorerGUIDs.IID_IUnknown; object temp;
                        try
                        {
                            // The browser is requested through the IWebBrowserApp service as
                            // IUnknown; a null result skips the whole connection.
                            this.BandObjectSite.QueryService(ref guid1, ref guid2, out temp);
                            if (temp != null)
                            {
                                this.ieObj = temp;
                                temp = null;
                                guid1 = ExplorerGUIDs.IID_IShellBrowser;
                                guid2 = ExplorerGUIDs.IID_IOleWindow;
                                // The shell browser's IOleWindow provides hwndTabWindow, whose
                                // caption DoTabChange reads and whose parent becomes hwndParent.
                                this.BandObjectSite.QueryService(ref guid1, ref guid2, out temp);
                                if (temp != null)
                                {
                                    IOleWindow oleWindow = temp as IOleWindow;
                                    oleWindow.GetWindow(out this.hwndTabWindow);
                                    MarshalEx.ReleaseComObject(temp);
                                }
                                // Only one module per thread stays registered. When another module
                                // already holds this thread, its bar and toolbar objects are
                                // handed to this module by matching type, then the old module is
                                // disposed and replaced.
                                this.connected = true;
                                if (!ADXIEModule.CurrentInstance.Contains(currentThread))
                                {
                                    ADXIEModule.CurrentInstance[currentThread] = this;
                                }
                                else
                                {
                                    ADXIEModule parentAddinModule = (ADXIEModule.CurrentInstance[this.currentThread] as ADXIEModule);
                                    // Re-registering the same module leaves the entry as it is.
                                    // For a different module, the finally replaces and disposes
                                    // the old one even if the hand-over throws.
                                    if (!this.Equals(parentAddinModule))
                                    {
                                        try
                                        {
                                            if (Bars.Count > 0)
                                            {
                                                foreach (ADXIEBarItem barItem in Bars)
                                                {
                                                    // Bars are matched by type name through IndexOf on
                                                    // BarType; bars with no match in the old module are
                                                    // left as they are.
                                                    int index = parentAddinModule.Bars.IndexOf(barItem.BarType);
                                                    if (index >= 0)
                                                    {
                                                        barItem.SetBarObj(parentAddinModule.Bars[index].BarObj);
                                                    }
                                                }
                                            }
                                            if (ToolBars.Count > 0)
                                            {
                                                foreach (ADXIEToolBarItem toolBarItem in ToolBars)
                                                {
                                                    int index = parentAddinModule.ToolBars.IndexOf(toolBarItem.ToolBarType);
                                                    if (index >= 0)
                                                    {
                                                        toolBarItem.SetToolBarObj(parentAddinModule.ToolBars[index].ToolBarObj);
                                                    }
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            parentAddinModule.Dispose();
                                            ADXIEModule.CurrentInstance[this.currentThread] = this;
                                        }
                                    }
                                }

                                if (this.ContextMenu.Count > 0)
                                {
                                    for (int i = 0; i < this.ContextMenu.Count; i++)
                                    {
                                        ADXIEContextMenuCommandItem item = this.ContextMenu[i];
                                        if (!String.IsNullOrEmpty(item.Caption))
                                        {
                                            // For each context-menu item with a caption, the
                                            // machine-wide MenuExt key of that name, if present,
                                            // is mirrored into the current user's hive. A value is
                                            // copied only when present: non-empty strings, a
                                            // non-null Contexts byte array, and Flags above 0.
                                            using (OBDELIXRegistry reg = OBDELIXRegistry.LocalMachine.OpenKey(@"SOFTWARE\Microsoft\Internet Explorer\MenuExt\" + item.Caption, false))
                                            {
                                                if (reg.CurrentKey != null)
                                                {
                                                    String ModuleType = (String)reg.CurrentKey.GetValue("ModuleType", String.Empty);
                                                    String Exec = (String)reg.CurrentKey.GetValue(String.Empty, String.Empty);
                                                    byte[] Contexts = (byte[])reg.CurrentKey.GetValue("Contexts", null);
                                                    int Flags = (int)reg.CurrentKey.GetValue("Flags", 0);
                                                    using (OBDELIXRegistry reg2 = OBDELIXRegistry.CurrentUser.CreateKey(@"SOFTWARE\Microsoft\Internet Explorer\MenuExt\" + item.Caption))
                                                    {
                                                        if (reg2.CurrentKey != null)
                                                        {
                                                            if (!String.IsNullOrEmpty(ModuleType))
                                                            {
                                                                reg2.CurrentKey.SetValue("ModuleType", ModuleType);
                                                            }
                                                            if (!String.IsNullOrEmpty(Exec))
                                                            {
                                                                reg2.CurrentKey.SetValue(String.Empty, Exec);
                                                            }
                                                            if (Contexts != null)
                                                            {
                                                                reg2.CurrentKey.SetValue("Contexts", Contexts);
                                                            }
                                                            if (Flags > 0)
                                                            {
                                                                reg2.CurrentKey.SetValue("Flags", Flags);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }

                                // Events are attached to ieObj first; hwndParent is the tab
                                // window's parent and keys the MainThreadWindows entry below.
                                this.InitEvents(this.ieObj);
                                this.hwndParent = Win32.GetParent(this.hwndTabWindow);
                                // nativeWindow is named after the module's full type name, which
                                // is how SendMessageToAll and FindNativeWindows with nwfAll find
                                // it. It must exist before ConnectToMainWindow, which receives its
                                // handle.
                                this.nativeWindow = new InternalMessaging(this.GetType().FullName, this);

                                // Three one-shot retry timers of 100 ms each start disabled;
                                // DoResetTabChangeRequest arms them and their handlers disarm
                                // themselves.
                                this.tmPrev = new MyTimer();
                                this.tmPrev.Interval = 100d;
                                this.tmPrev.Enabled = false;
                                this.tmPrev.Elapsed += new ElapsedEventHandler(this.OnTimedEventPrev);

                                this.tmNext = new MyTimer();
                                this.tmNext.Interval = 100d;
                                this.tmNext.Enabled = false;
                                this.tmNext.Elapsed += new ElapsedEventHandler(this.OnTimedEventNext);

                                this.tmActivate = new MyTimer();
                                this.tmActivate.Interval = 100d;
                                this.tmActivate.Enabled = false;
                                this.tmActivate.Elapsed += new ElapsedEventHandler(this.OnTimedEventActivate);

                                // One MainThreadWindows exists per parent window and is created on
                                // first use. Each module under that parent gets hwndDirectUI from
                                // it and shares its lpSubClassID buffer, which is why every sender
                                // rewrites its own handle at offset 4.
                                lock (MainThreadWindows.CurrentInstance)
                                {
                                    MainThreadWindows mtWindow = (MainThreadWindows.CurrentInstance[hwndParent.ToInt32()] as MainThreadWindows);
                                    if (mtWindow == null)
                                    {
                                        MainThreadWindows.CurrentInstance[hwndParent.ToInt32()] = new MainThreadWindows();
                                    }
                                    // Read again after the possible insertion, so mtWindow is
                                    // found whether or not the entry already existed.
                                    mtWindow = (MainThreadWindows.CurrentInstance[hwndParent.ToInt32()] as MainThreadWindows);
                                    if (mtWindow != null)
                                    {
                                        this.hwndDirectUI = mtWindow.ConnectToMainWindow(this.hwndParent, nativeWindow.Handle.ToInt32(), IsTabbedBrowsingEnabled(), IsQuickTabsEnabled());
                                        this.lpSubClassID = mtWindow.lpSubClassID;
                                    }
                                }
                                // onConnect receives the thread id this module is registered
                                // under.
                                if (this.onConnect != null)
                                {
                                    try
                                    {
                                        this.onConnect(this, this.currentThread);
                                    }
                                    catch (Exception e)
                                    {
                                        this.DoError(this, ADXIEExternalException.Wrap(e));
                                    }
                                }

                                this.ieComponents = GetContainer();
                                if (this.ieComponents != null)
                                {
                                    for (int i = 0; i < this.ieComponents.Components.Count; i++)
                                    {
                                        Component component = this.ieComponents.Components[i] as Component;
                                        if (component is ADXIEKeyboardShortcut)
                                        {
                                            ADXIEKeyboardShortcut shortCut = component as ADXIEKeyboardShortcut;
                                            if (shortCut.ShortcutText != String.Empty)
                                            {
                                                // Shortcuts are keyed by ToUpperOBDELIXString of
                                                // their text. A later shortcut with the same key
                                                // replaces an earlier one, and an empty text is
                                                // skipped.
                                                this.crlByShortcut[shortCut.ShortcutText.ToUpperOBDELIXString()] = shortCut;
                                            }
                                        }
                                    }
                                }
                                if (this.handleShortcuts)
                                {
                                    // Each hook callback is held by a GCHandle, so the delegate
                                    // stays alive while the native hook holds its pointer.
                                    this.keyboardProc1 = new Win32.KeyboardHookProc(this.GetMsgProc1);
                                    this.keyboardProcHandle1 = GCHandle.Alloc(this.keyboardProc1);
                                    this.keyboardProc2 = new Win32.KeyboardHookProc(this.GetMsgProc2);
                                    this.keyboardProcHandle2 = GCHandle.Alloc(this.keyboardProc2);
                                    this.sendAsyncProc = new Win32.SendAsyncProc(this.SendAsyncProcHandler);
                                    this.sendAsyncProcHandle = GCHandle.Alloc(this.sendAsyncProc);
                                    // A hook of type 2 is set on the host window's thread only
                                    // when that thread differs from this module's thread. The hook
                                    // on the current thread uses GetMsgProc1, whose handle
                                    // currentWndHook is the one it chains through.
                                    int hostThread = Win32.GetWindowThreadProcessId(this.hwndParent, IntPtr.Zero);
                                    if (hostThread != this.currentThread)
                                    {
                                        this.hostWndHook = Win32.SetWindowsHookEx(2, this.keyboardProc2, IntPtr.Zero, hostThread);
                                    }
                                    this.currentWndHook = Win32.SetWindowsHookEx(2, this.keyboardProc1, IntPtr.Zero, this.currentThread);
                                }
                                // 11782 is posted to nativeWindow as the final step of connecting.
                                Win32.PostMessage(this.nativeWindow.Handle, 11782u, IntPtr.Zero, IntPtr.Zero);
                            }
                        }
                        catch (COMException) { }
                    }
                }
                else
                {
                    // onDisconnect runs before the site and browser references are released, so
                    // its handlers can still reach them.
                    if (this.onDisconnect != null)
                    {
                        try
                        {
                            this.onDisconnect(this, EventArgs.Empty);
                        }
                        catch (Exception e)
                        {
                            this.DoError(this, ADXIEExternalException.Wrap(e));
                        }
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
            }
        }

        /// <summary>
        /// Opens each bar and toolbar marked LoadAtStartup that has no object yet. Its type is
        /// looked up by name in the module's own assembly without throwing, and an unresolved name
        /// is skipped. The bar is opened through ShowBrowserBar with the type's GUID.
        /// </summary>
        internal void DoLoadBars()
        {
            if (this.Bars.Count > 0)
            {
                foreach (ADXIEBarItem BarItem in this.Bars)
                {                    
                    if (BarItem.LoadAtStartup && BarItem.BarObj == null)
                    {
                        Type barType = this.GetType().Assembly.GetType(BarItem.BarType, false);
                        if (barType != null)
                        {
                            this.ShowBrowserBar(barType.GUID, true);
                        }
                    }
                }
            }
            if (this.ToolBars.Count > 0)
            {
                foreach (ADXIEToolBarItem ToolBarItem in this.ToolBars)
                {
                    if (ToolBarItem.LoadAtStartup && ToolBarItem.ToolBarObj == null)
                    {
                        Type toolBarType = this.GetType().Assembly.GetType(ToolBarItem.ToolBarType, false);
                        if (toolBarType != null)
                        {
                            this.ShowBrowserBar(toolBarType.GUID, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Raises extraHandler1 with EventArgs.Empty; an exception from the handler goes to DoError
        /// wrapped as ADXIEExternalException.
        /// </summary>
        internal void DoTabMoved()
        {
            if (this.extraHandler1 != null)
            {
                try
                {
                    this.extraHandler1(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    this.DoError(this, ADXIEExternalException.Wrap(e));
                }
            }
        }
        /// <summary>
        /// Raises extraHandler2 the same way, with handler exceptions wrapped and passed to
        /// DoError.
        /// </summary>
        internal void DoTabActivated()
        {
            if (this.extraHandler2 != null)
            {
                try
                {
                    this.extraHandler2(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    this.DoError(this, ADXIEExternalException.Wrap(e));
                }
            }
        }
        /// <summary>
        /// Raises extraHandler3 the same way, with handler exceptions wrapped and passed to
        /// DoError.
        /// </summary>
        internal void DoTabCreated()
        {
            if (this.extraHandler3 != null)
            {
                try
                {
                    this.extraHandler3(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    this.DoError(this, ADXIEExternalException.Wrap(e));
                }
            }
        }
        /// <summary>
        /// Sends 11796 synchronously to every visible bar and toolbar window, with x as wParam and
        /// y as lParam; unloaded or hidden bars are skipped.
        /// </summary>
        internal void DoMouseActivate(int x, int y)
        {
            if (this.Bars.Count > 0)
            {
                foreach (ADXIEBarItem BarItem in this.Bars)
                {
                    if (BarItem.BarObj != null)
                    {
                        if (BarItem.BarObj.Visible)
                        {
                            Win32.SendMessage((IntPtr)BarItem.BarObj.NativeWindowHandle, 11796u, x, y);
                        }
                    }
                }
            }
            if (this.ToolBars.Count > 0)
            {
                foreach (ADXIEToolBarItem ToolBarItem in this.ToolBars)
                {
                    if (ToolBarItem.ToolBarObj != null)
                    {
                        if (ToolBarItem.ToolBarObj.Visible)
                        {
                            Win32.SendMessage((IntPtr)ToolBarItem.ToolBarObj.NativeWindowHandle, 11796u, x, y);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Calls the browser's ShowBrowserBar late-bound, with the GUID formatted in braces by the
        /// "B" specifier. Showing issues a hide call first and then a show call, while hiding
        /// issues one call. Any failure is swallowed.
        /// </summary>
        private void ShowBrowserBar(Guid g, bool bShow)
        {
            if (this.IEObj != null)
            {
                try
                {
                    if (bShow)
                    {
                        this.IEObj.GetType().InvokeMember("ShowBrowserBar", BindingFlags.InvokeMethod, null, this.IEObj, new Object[] { g.ToString("B"), false, null });
                    }
                    this.IEObj.GetType().InvokeMember("ShowBrowserBar", BindingFlags.InvokeMethod, null, this.IEObj, new Object[] { g.ToString("B"), bShow, null });
                }
                catch { }
            }
        }
        private void ADXIEModule_DocumentComplete(object pDisp, ref object url)
        {
        }
        /// <summary>
        /// Returns the stored site whatever riid asks for; it is null before the first connection
        /// and after disconnect.
        /// </summary>
        void IObjectWithSite.GetSite(ref Guid riid, out object site)
        {
            site = this.BandObjectSite;
        }
        
        /// <summary>
        /// Central error path: onError may set Handled, otherwise a dialog opens. An
        /// ADXIEExternalException, which the Do* methods use to wrap handler exceptions, is
        /// reported as an error in the extension named by moduleName. Any other exception is
        /// reported as a library error.
        /// </summary>
        internal void DoError(object sender, Exception e)
        {
            ADXIEErrorEventArgs oEventArgs = new ADXIEErrorEventArgs(e);
            if (this.onError != null)
            {
                this.onError(oEventArgs);
            }
            if (!oEventArgs.Handled)
            {
                String userMsg;
                if (e is ADXIEExternalException)
                {
                    userMsg = String.Format("An error occured in the code of the {0} Browser extension. See 'Details' section to get more detailed information about the error.", moduleName);
                }
                else
                {
                    userMsg = "An error occured in the code of ObroVik library. See 'Details' section to get more detailed information about the error.";
                }
                OBDELIXExceptionManager.ShowDialog(String.Format("{0} error: the Browser extension has fired an exception. ", sender.GetType().FullName),
                userMsg, e, MessageBoxButtons.OK, MessageBoxIcon.Hand, OBDELIXExceptionManager.UserErrorDefaultButton.Default);
            }
        }


        internal void SendAsyncProcHandler(int hwnd, uint uMsg, uint dwData, int lResult)
        {
        }
        /// <summary>
        /// Keyboard hook for this module's thread. Negative codes are passed on at once. When
        /// ProcessKeys returns true the hook returns 1 instead of chaining; otherwise it chains
        /// through currentWndHook.
        /// </summary>
        internal int GetMsgProc1(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode < 0)
            {
                return Win32.CallNextHookEx(this.currentWndHook, nCode, wParam, lParam);
            }
            if (ProcessKeys(nCode, wParam, lParam))
            {
                return 1;
            }
            return Win32.CallNextHookEx(this.currentWndHook, nCode, wParam, lParam);
        }
    }
    #endregion ADXIEModule

}
