/*
 * Connects browser window events to caller-supplied handlers through a COM connection point. It
 * also writes the registry entries and helper files that let the browser load the module and its
 * commands. Each explicit event accessor wraps the handler in its own
 * ADXIEWebBrowserEvents2_SinkHelper, keeps it in the shared m_aEventSinkHelpers list and advises
 * it on the shared m_ConnectionPoint. Removal unadvises the helper by its stored cookie; when the
 * last helper of any event goes, the connection point is released and the list dropped.
 * RegisterIEModuleInternal creates a temporary module instance, picks the HKEY_CLASSES_ROOT or
 * per-user hive, registers its commands, bars, toolbars and context-menu items, then writes CLSID
 * and InprocServer32 data through SetInprocServer.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using ObroVik.IE;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Resources;
using Microsoft.Win32;
using Accessibility;

namespace ObroVik.IE
{
    public partial class ADXIEModule : System.ComponentModel.Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
    {
 #region ADXIEWebBrowserEvents_Event Members

        /// <summary>
        /// Each subscription gets its own sink helper with only the UpdatePageStatus delegate set,
        /// so one helper carries one handler and can be unadvised on its own. The same add/remove
        /// pattern repeats for every event below, differing only in which delegate field is filled
        /// and compared.
        /// </summary>
        event ADXIEUpdatePageStatusEventHandler_Internal ADXIEWebBrowserEvents_Event.UpdatePageStatus
        {
            add
            {
                // When the list is null, as it is after the last removal below, the handler is
                // dropped without any error.
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_UpdatePageStatusDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    // Without a connection point the helper is only stored and receives no events,
                    // and its m_dwCookie is not set here.
                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        // Advise returns the cookie that identifies this sink; it is kept on the
                        // helper because Unadvise in the remove accessor needs exactly that value.
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                // Removal searches linearly for the first helper whose UpdatePageStatus delegate
                // equals the given one and stops after it, so a handler subscribed twice needs two
                // removals. A handler that is not found leaves the list and connection point
                // unchanged.
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    // num is the count taken before any removal, and the do-while body runs only
                    // when at least one helper exists.
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            if (item.m_UpdatePageStatusDelegate != null && item.m_UpdatePageStatusDelegate.Equals(value))
                            {
                                // The helper leaves the list before its sink is unadvised, using
                                // the cookie saved by the add accessor.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                // num still holds the count from before RemoveAt, so num <= 1
                                // means the helper just removed was the last one. Example: with
                                // one helper, num is 1, the list becomes empty, the connection
                                // point is released, and both fields become null, after which
                                // later add calls store nothing.
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern as UpdatePageStatus, with only m_WindowClosingDelegate set on the new
        /// helper.
        /// </summary>
        event ADXIEWindowClosingEventHandler_Internal ADXIEWebBrowserEvents_Event.WindowClosing
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_WindowClosingDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            // Only helpers created by the WindowClosing add accessor have this
                            // field set, so handlers of other events are not matched here.
                            if (item.m_WindowClosingDelegate != null && item.m_WindowClosingDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                // The list holds helpers of every event, so num counts them all;
                                // removing the last WindowClosing handler releases the connection
                                // point only when no helper for any other event remains.
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on m_WindowSetHeightDelegate; the helper joins the same shared list
        /// as the helpers of every other event.
        /// </summary>
        event ADXIEWindowSetHeightEventHandler_Internal ADXIEWebBrowserEvents_Event.WindowSetHeight
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_WindowSetHeightDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            // A handler subscribed to a different event is never equal here,
                            // because its helper leaves this delegate field unset.
                            if (item.m_WindowSetHeightDelegate != null && item.m_WindowSetHeightDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern, keyed on m_WindowSetLeftDelegate.
        /// </summary>
        event ADXIEWindowSetLeftEventHandler_Internal ADXIEWebBrowserEvents_Event.WindowSetLeft
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_WindowSetLeftDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        // The cookie is stored per helper, so each WindowSetLeft subscription is
                        // advised and later unadvised independently of the others.
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            if (item.m_WindowSetLeftDelegate != null && item.m_WindowSetLeftDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern, keyed on m_WindowSetResizableDelegate.
        /// </summary>
        event ADXIEWindowSetResizableEventHandler_Internal ADXIEWebBrowserEvents_Event.WindowSetResizable
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_WindowSetResizableDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            // Matching uses Delegate.Equals, so a separately created delegate for
                            // the same target and method still matches and removes the helper.
                            if (item.m_WindowSetResizableDelegate != null && item.m_WindowSetResizableDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern, keyed on m_WindowSetTopDelegate.
        /// </summary>
        event ADXIEWindowSetTopEventHandler_Internal ADXIEWebBrowserEvents_Event.WindowSetTop
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_WindowSetTopDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            if (item.m_WindowSetTopDelegate != null && item.m_WindowSetTopDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise uses the cookie stored when this particular helper was
                                // advised.
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern, keyed on m_WindowSetWidthDelegate.
        /// </summary>
        event ADXIEWindowSetWidthEventHandler_Internal ADXIEWebBrowserEvents_Event.WindowSetWidth
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_WindowSetWidthDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            if (item.m_WindowSetWidthDelegate != null && item.m_WindowSetWidthDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // The helper is already out of the list at this point, so the sink
                                // is both unregistered from COM and no longer tracked.
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern, keyed on m_SetPhishingFilterStatusDelegate.
        /// </summary>
        event ADXIESetPhishingFilterStatusEventHandler_Internal ADXIEWebBrowserEvents_Event.SetPhishingFilterStatus
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_SetPhishingFilterStatusDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            if (item.m_SetPhishingFilterStatusDelegate != null && item.m_SetPhishingFilterStatusDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // After this, the loop exits whether or not this was the last
                                // helper; at most one helper is removed per call.
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern, keyed on m_WindowStateChangedDelegate.
        /// </summary>
        event ADXIEWindowStateChangedEventHandler_Internal ADXIEWebBrowserEvents_Event.WindowStateChanged
        {
            add
            {
                if (m_aEventSinkHelpers != null)
                {
                    ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                    helper.m_WindowStateChangedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);

                    if (m_ConnectionPoint != null)
                    {
                        int cookie;
                        m_ConnectionPoint.Advise(helper, out cookie);
                        helper.m_dwCookie = cookie;
                    }
                }
            }
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    int i = 0;
                    int num = m_aEventSinkHelpers.Count;
                    if (num > 0)
                    {
                        do
                        {
                            ADXIEWebBrowserEvents2_SinkHelper item = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[i];
                            if (item.m_WindowStateChangedDelegate != null && item.m_WindowStateChangedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Releasing and nulling happen only when the pre-removal count was
                                // one, matching the other events' remove accessors.
                                m_ConnectionPoint.Unadvise(item.m_dwCookie);
                                if (num <= 1)
                                {
                                    MarshalEx.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                break;
                            }
                            i++;
                        }
                        while (i < num);
                    }
                }

            }
        }

        #endregion

        #region Register/Unregister

        /// <summary>
        /// Registers module type t by instantiating it to read its Commands, Bars, ToolBars,
        /// ContextMenu and ModuleName, so t needs a public parameterless constructor usable by
        /// Activator.CreateInstance. Every exception, including the null module that results when t
        /// does not derive from ADXIEModule, is swallowed by the empty catch. Whatever was written
        /// before the failure is left in place.
        /// </summary>
        public static void RegisterIEModuleInternal(Type t)
        {
            bool isAdmin = false;
            ObroVik.IE.ADXIEModule module = null;


            // Format "B" gives the braced GUID form used to name CLSID subkeys.
            string tGuidString = t.GUID.ToString("B");
            try
            {
                

                module = Activator.CreateInstance(t) as ADXIEModule;

                // The CLSID key is opened read-only under HKEY_CLASSES_ROOT only to test whether
                // it exists. If it does, isAdmin becomes true and later writes go to
                // HKEY_CLASSES_ROOT and HKEY_LOCAL_MACHINE; otherwise they go under the current
                // user's Software\Classes. rootKeyName and rootKey are class-level fields set here
                // and not read in this method.
                using (OBDELIXRegistry key = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID\\" + tGuidString, false))
                {
                    if (key.CurrentKey != null)
                    {
                        isAdmin = true;
                        rootKeyName = "HKEY_CLASSES_ROOT\\";
                        rootKey = OBDELIXRegistry.ClassesRoot;
                    }
                    else
                    {
                        rootKeyName = "HKEY_CURRENT_USER\\Software\\Classes\\";
                        rootKey = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes", true);
                    }
                }

                // Each command is registered with its position i, which becomes the index the
                // generated script passes to ExecuteCommand, so reordering Commands changes which
                // command a given script runs.
                if (module.Commands.Count > 0)
                {
                    for (int i = 0; i < module.Commands.Count; i++)
                    {
                        ADXIECommandItem command = module.Commands[i];
                        RegisterCommandItem(command, t, i, t.FullName, isAdmin);
                    }
                }
                
                if (module.Bars.Count > 0)
                {
                    foreach (ADXIEBarItem bar in module.Bars)
                    {
                        // A bar is registered only if BarType names a type in t's assembly;
                        // GetType with false returns null instead of throwing, so unknown names
                        // are skipped silently.
                        if (!String.IsNullOrEmpty(bar.BarType))
                        {
                            Type type = t.Assembly.GetType(bar.BarType, false);
                            if (type != null)
                                RegisterBarItem(bar, type, module.GetType().FullName, isAdmin);
                        }
                    }
                }

                // Toolbars follow the same rule as bars, resolving ToolBarType in t's assembly and
                // skipping names that do not resolve.
                if (module.ToolBars.Count > 0)
                {
                    foreach (ADXIEToolBarItem toolBar in module.ToolBars)
                    {
                        if (!String.IsNullOrEmpty(toolBar.ToolBarType))
                        {
                            Type type = t.Assembly.GetType(toolBar.ToolBarType, false);
                            if (type != null)
                                RegisterToolBarItem(toolBar, type, module.GetType().FullName, isAdmin);
                        }
                    }
                }

                // Context-menu items, like commands, are passed their list index along with t's
                // full name.
                if (module.ContextMenu.Count > 0)
                {
                    for (int i = 0; i < module.ContextMenu.Count; i++)
                    {
                        ADXIEContextMenuCommandItem command = module.ContextMenu[i];
                        RegisterContextMenuCommandItem(command, t, i, t.FullName, isAdmin);
                    }
                }

                // The CLSID key was found under HKEY_CLASSES_ROOT, so it is reopened writable
                // there; its default value becomes ModuleName and SetInprocServer fills
                // InprocServer32.
                if (isAdmin)
                {
                    using (OBDELIXRegistry key = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID\\" + tGuidString, true))
                    {
                        if (key.CurrentKey != null)
                        {
                            key.CurrentKey.SetValue(String.Empty, module.ModuleName);

                            // The same fixed ObjectType string is passed on both branches.
                            SetInprocServer(key, t, module.ModuleName, "{A3A5C6A6-288F-4eee-8634-2BA9D5A28002}");
                        }
                    }

                    // Creating the key under Browser Helper Objects is the whole step here; the
                    // using block is empty and only disposes the created key.
                    using (OBDELIXRegistry key = OBDELIXRegistry.LocalMachine.CreateKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\" +
                        "Browser Helper Objects\\" + tGuidString))
                    {
                    }
                }
                else
                {
                    // Per-user branch: the CLSID key under HKEY_CURRENT_USER\Software\Classes gets
                    // the same default value and InprocServer32 data, and if that key does not
                    // exist, CurrentKey is null and nothing is written.
                    using (OBDELIXRegistry key = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes\\CLSID\\" + tGuidString, true))
                    {
                        if (key.CurrentKey != null)
                        {
                            key.CurrentKey.SetValue(String.Empty, module.ModuleName);

                            SetInprocServer(key, t, module.ModuleName, "{A3A5C6A6-288F-4eee-8634-2BA9D5A28002}");
                        }
                    }

                    // The Browser Helper Objects key is created under HKEY_CURRENT_USER instead of
                    // HKEY_LOCAL_MACHINE.
                    using (OBDELIXRegistry key = OBDELIXRegistry.CurrentUser.CreateKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\" +
                        "Browser Helper Objects\\" + tGuidString))
                    {
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Disposal runs even after a swallowed exception, as long as CreateInstance
                // produced an ADXIEModule.
                if (module != null)
                    module.Dispose();
            }
        }

        /// <summary>
        /// Points the InprocServer32 entry of the given CLSID key at a loader DLL when one sits
        /// beside the assembly; otherwise it only adjusts the existing default value. menuValue and
        /// objectType are written to the parent key only when a loader is found. Nothing happens if
        /// the InprocServer32 subkey cannot be opened.
        /// </summary>
        private static void SetInprocServer(OBDELIXRegistry key, Type t, string menuValue, string objectType)
        {
            using (OBDELIXRegistry serverKey = OBDELIXRegistry.OpenSubKey(key, "InprocServer32", true))
            {
                if (serverKey.CurrentKey != null)
                {
                    bool subexists = false;              
                    string path = string.Empty;
                    // A CodeBase value already stored under InprocServer32 takes precedence over
                    // the assembly's own CodeBase, so the loader is searched for in the folder
                    // that value names.
                    path = (string)serverKey.CurrentKey.GetValue("CodeBase", string.Empty);

                    if (path == string.Empty)
                        path = t.Assembly.CodeBase;

                    path = path.Replace("file:///", string.Empty);
                    path = Path.GetDirectoryName(path);
                    string loaderPath = Path.Combine(path, "adxloader.dll");

                    // adxloader.dll is tried first; if it is absent, the assembly-specific name is
                    // tried. Example: an assembly named ObroVik.IE gives adxloader.ObroVik.IE.dll.
                    subexists = File.Exists(loaderPath);
                    if (!subexists)
                    {
                        loaderPath = Path.Combine(path, "adxloader." + t.Assembly.GetName().Name + ".dll");
                        subexists = File.Exists(loaderPath);
                    }

                    if (subexists)
                    {
                        serverKey.CurrentKey.SetValue("", loaderPath);

                        string sPublicKeyToken = string.Empty;
                        // The public key token is rendered as uppercase hex, two digits per byte;
                        // for example, bytes 0x0A and 0xFF give "0AFF". A null or empty token
                        // leaves the string empty, so the Assembly value carries just the simple
                        // name.
                        byte[] btoken = t.Assembly.GetName().GetPublicKeyToken();
                        if (btoken != null)
                        {
                            for (int i = 0; i < btoken.GetLength(0); i++)
                                sPublicKeyToken += string.Format("{0:X2}", btoken[i]);
                        }
                        if (sPublicKeyToken != string.Empty)
                            serverKey.CurrentKey.SetValue("Assembly", t.Assembly.GetName().Name + ", PublicKeyToken=" + sPublicKeyToken);
                        else
                            serverKey.CurrentKey.SetValue("Assembly", t.Assembly.GetName().Name);

                        // ToString(4) gives all four version parts, such as 1.0.0.0. The subkey of
                        // that name is deleted, and the false argument means a missing subkey
                        // raises no error.
                        serverKey.CurrentKey.DeleteSubKey(t.Assembly.GetName().Version.ToString(4), false);

                        // The parent key's default value and ObjectType are written only on this
                        // loader branch.
                        key.CurrentKey.SetValue("", menuValue);
                        key.CurrentKey.SetValue("ObjectType", objectType);
                        
                    }
                    else//.NET
                    {
                        // Without a loader, the value is changed only when
                        // Globals.CompareOBDELIXStrings matches it to strMsCorEEFileName. It then
                        // becomes that name combined with the System folder path; any other value
                        // is left untouched.
                        string s = (string)serverKey.CurrentKey.GetValue(String.Empty, string.Empty);
                        if (Globals.CompareOBDELIXStrings(s, strMsCorEEFileName))
                            serverKey.CurrentKey.SetValue(String.Empty, System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), strMsCorEEFileName));
                    }
                }
            }

        }

        /// <summary>
        /// Writes one browser extension entry for a command under Software\Microsoft\Internet
        /// Explorer\Extensions\&lt;CommandGuid&gt;, in HKEY_LOCAL_MACHINE when admin is true and
        /// HKEY_CURRENT_USER otherwise. It also drops a script file and icon files beside the
        /// module assembly. Commands with an empty Caption are skipped. Every exception is
        /// swallowed, so a failing command can leave a partly written key without stopping the
        /// caller's loop over the remaining commands.
        /// </summary>
        private static void RegisterCommandItem(ADXIECommandItem item, Type moduleType, int index, string moduleTypeName, bool admin)
        {
            try
            {
                if (!String.IsNullOrEmpty(item.Caption))
                {
                    OBDELIXRegistry explorerBarKey = null;
                    // CommandGuid is used as the key name exactly as stored; no braces or
                    // formatting are added here.
                    string clsid = item.CommandGuid;

                    if (admin)
                        explorerBarKey = OBDELIXRegistry.LocalMachine;
                    else
                        explorerBarKey = OBDELIXRegistry.CurrentUser;

                    using (OBDELIXRegistry extKey = OBDELIXRegistry.CreateSubKey(explorerBarKey, "SOFTWARE\\Microsoft\\" +
                        "Internet Explorer\\Extensions\\" + clsid))
                    {
                        if (extKey.CurrentKey != null)
                        {
                            extKey.CurrentKey.SetValue(String.Empty, moduleTypeName);

                            // The same Caption serves as both button and menu text, and each is
                            // written only when the command is shown in that place.
                            if (item.ShowInToolbar)
                                extKey.CurrentKey.SetValue("ButtonText", item.Caption);

                            if (item.ShowInMenu != ADXIECommandMenuType.cmtNone)
                                extKey.CurrentKey.SetValue("MenuText", item.Caption);

                            // The CLSID value is a fixed string, identical for every command.
                            extKey.CurrentKey.SetValue("CLSID", "{1FBA04EE-3024-11D2-8F1F-0000F87ABD16}");
                            
                            string sFilePath = String.Empty;
                            // CodeBase is a file URI, and LocalPath turns it back into a file
                            // path, so the generated files land in the assembly's folder.
                            Uri tUri = new Uri(moduleType.Assembly.CodeBase);
                            string path = System.IO.Path.GetDirectoryName(tUri.LocalPath);

                            bool usingCustomCommands = false;
                            // Whether the module type has a nested type named IECustomCommands
                            // decides which ProgID the generated script creates.
                            Type internalCommandsType = moduleType.GetNestedType("IECustomCommands");
                            if (internalCommandsType != null)
                            {
                                usingCustomCommands = true;
                            }

                            try
                            {
                                // File names combine moduleTypeName and item.GetHashCode(), for
                                // example ObroVik.IE.MyModule.12345678.js. An existing file with
                                // that name is not rewritten, so it keeps whatever content it
                                // already has.
                                sFilePath = Path.Combine(path, moduleTypeName + "." + item.GetHashCode().ToString() + ".js");
                                if (!File.Exists(sFilePath))
                                {
                                    using (StreamWriter sw = new StreamWriter(sFilePath, false))
                                    {
                                        sw.WriteLine("<SCRIPT LANGUAGE=\"JavaScript\" defer>");
                                        sw.WriteLine("  var parentwin = external.menuArguments;");
                                        sw.WriteLine("  var menuItemInstance;");
                                        if (usingCustomCommands)
                                        {
                                            // Reflection names nested types with '+', so a nested
                                            // IECustomCommands in type N.M gives the ProgID
                                            // N.M+IECustomCommands; the other branch builds
                                            // N.IECustomCommands from the module's namespace.
                                            sw.WriteLine("  menuItemInstance = new ActiveXObject(\"" + moduleTypeName + "+IECustomCommands\");");
                                        }
                                        else
                                        {
                                            sw.WriteLine("  menuItemInstance = new ActiveXObject(\"" + moduleType.Namespace + ".IECustomCommands\");");
                                        }
                                        // index is the command's position in module.Commands; the
                                        // script runs that command against the window taken from
                                        // external.menuArguments, then calls Dispose on the
                                        // created object.
                                        sw.WriteLine("  menuItemInstance.ExecuteCommand(parentwin, " + index.ToString() + ");");
                                        sw.WriteLine("  menuItemInstance.Dispose();");
                                        sw.WriteLine("</SCRIPT>");
                                    }
                                }

                                // The Script value is written whenever the file exists, whether it
                                // was created now or earlier. Any I/O failure in this block is
                                // swallowed, and the key then simply lacks Script.
                                if (File.Exists(sFilePath))
                                {
                                    extKey.CurrentKey.SetValue("Script", "file://" + sFilePath); 
                                }
                            }
                            catch { }

                            // Default Visible takes the literal strings Yes or No.
                            extKey.CurrentKey.SetValue("Default Visible", item.DefaultVisible ? "Yes" : "No");

                            // Only cmtShowInHelpMenu adds MenuCustomize=help; the other menu kinds
                            // leave that value unset.
                            if (item.ShowInMenu == ADXIECommandMenuType.cmtShowInHelpMenu)
                                extKey.CurrentKey.SetValue("MenuCustomize", "help");

                            if (!String.IsNullOrEmpty(item.HelpText))
                                extKey.CurrentKey.SetValue("MenuStatusBar", item.HelpText);

                            string sIconPath = String.Empty;
                            tUri = new Uri(moduleType.Assembly.CodeBase);
                            path = System.IO.Path.GetDirectoryName(tUri.LocalPath);

                            // ActiveIcon has the form "<resource base>.<name>", relative to the
                            // module's namespace. Example: namespace ObroVik.IE and
                            // "Resources.Go" give base name "ObroVik.IE.Resources" and object
                            // "Go". A value with no dot gives an empty base and is skipped.
                            if (!String.IsNullOrEmpty(item.ActiveIcon))
                            {
                                string filePathBase = string.Empty;
                                string[] filePathArr = item.ActiveIcon.Split('.');
                                for (int i = 0; i < filePathArr.Length - 1; i++)
                                {
                                    filePathBase += "." + filePathArr[i];
                                }
                                if (!string.IsNullOrEmpty(filePathBase))
                                {
                                    // The resource base name is the module namespace plus
                                    // filePathBase, which already starts with a dot, and the last
                                    // segment is the object name looked up. If the resource set
                                    // cannot be found, GetObject throws outside the inner try and
                                    // the outer catch ends the method, skipping the inactive icon.
                                    // A non-Icon or missing object writes no HotIcon.
                                    ResourceManager rm = new ResourceManager(moduleType.Namespace + filePathBase, moduleType.Assembly);
                                    Object o = rm.GetObject(filePathArr[filePathArr.Length - 1]);
                                    if (o is Icon)
                                    {
                                        FileStream fs = null;
                                        Icon ico = o as Icon;
                                        try
                                        {
                                            // HotIcon is set even when the .ico file already
                                            // exists, pointing at that existing file; Save runs
                                            // only when the file is new.
                                            sIconPath = Path.Combine(path, moduleTypeName + "." + item.GetHashCode().ToString() + "(Active).ico");
                                            if (!File.Exists(sIconPath))
                                            {
                                                fs = new FileStream(sIconPath, FileMode.Create);
                                                ico.Save(fs);
                                            }
                                            extKey.CurrentKey.SetValue("HotIcon", sIconPath);
                                        }
                                        catch
                                        {
                                        }
                                        finally
                                        {
                                            // The icon is disposed after use. The stream, opened
                                            // only when a new file was created, is flushed and
                                            // closed here even if Save threw.
                                            ico.Dispose();
                                            if (fs != null)
                                            {
                                                fs.Flush();
                                                fs.Close();
                                            }
                                        }
                                    }
                                }
                            }

                            // The inactive icon follows the same steps as the active one, but it
                            // is saved with the (Inactive) suffix and stored as the Icon value.
                            if (!String.IsNullOrEmpty(item.InactiveIcon))
                            {
                                string filePathBase = string.Empty;
                                string[] filePathArr = item.InactiveIcon.Split('.');
                                for (int i = 0; i < filePathArr.Length - 1; i++)
                                {
                                    filePathBase += "." + filePathArr[i];
                                }
                                if (!string.IsNullOrEmpty(filePathBase))
                                {
                                    // Same base-name rule as the active icon: namespace plus the
                                    // dotted prefix of InactiveIcon.
                                    ResourceManager rm = new ResourceManager(moduleType.Namespace + filePathBase, moduleType.Assembly);
                                    Object o = rm.GetObject(filePathArr[filePathArr.Length - 1]);

                                    if (o is Icon)
                                    {
                                        FileStream fs = null;
                                        Icon ico = o as Icon;
                                        try
                                        {
                                            sIconPath = Path.Combine(path, moduleTypeName + "." + item.GetHashCode().ToString() + "(Inactive).ico");
                                            if (!File.Exists(sIconPath))
                                            {
                                                fs = new FileStream(sIconPath, FileMode.Create);
                                                ico.Save(fs);
                                            }
                                            // If creating or saving the file throws, the catch
                                            // skips this line, so Icon is not written for this
                                            // command.
                                            extKey.CurrentKey.SetValue("Icon", sIconPath);
                                        }
                                        catch
                                        {
                                        }
                                        finally
                                        {
                                            ico.Dispose();
                                            if (fs != null)
                                            {
                                                fs.Flush();
                                                fs.Close();
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion //Register/Unregister
    }
}
