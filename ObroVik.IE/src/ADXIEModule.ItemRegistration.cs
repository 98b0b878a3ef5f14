using System;
using Microsoft.Win32;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Resources;

namespace ObroVik.IE
{
    #region ADXIEModule
	public partial class ADXIEModule : Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
	{
		#region Register/Unregister IE Module
        /// <summary>
        /// Registers one explorer bar: a CLSID key with menu and help text and a docking category,
        /// an Explorer Bars key per hive holding the module type name and initial size, and
        /// optionally a toolbar button under Extensions with icon files extracted next to the
        /// assembly. The whole body sits in a try with an empty catch, so a failure stops the
        /// remaining steps silently and leaves earlier writes in place.
        /// </summary>
        private static void RegisterBarItem(ADXIEBarItem item, Type t, string moduleTypeName, bool admin)
        {
            // Roots for class registration and for the Extensions key; with admin false both point
            // into HKEY_CURRENT_USER, so the registration is per user.
            OBDELIXRegistry registryHKCRRoot = null;
            OBDELIXRegistry registryHKLMRoot = null;

            // Braced upper-case GUID form, e.g. "{1234ABCD-...}"; the same string names the CLSID
            // key, the Explorer Bars key and the Extensions key, and is stored as BandCLSID.
            string strGUID = t.GUID.ToString("B").ToUpper();

            try
            {
                if (admin)
                {
                    registryHKCRRoot = OBDELIXRegistry.ClassesRoot;
                    registryHKLMRoot = OBDELIXRegistry.LocalMachine;
                }
                else
                {
                    // Per-user class registrations live under Software\Classes in
                    // HKEY_CURRENT_USER; passing true asks for write access.
                    registryHKCRRoot = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes", true);
                    registryHKLMRoot = OBDELIXRegistry.CurrentUser;
                }
                // Each wrapper reports a key that could not be created or opened through a null
                // CurrentKey; a null here skips the whole bar registration.
                using (OBDELIXRegistry rkCLSID = OBDELIXRegistry.CreateSubKey(registryHKCRRoot, "CLSID\\" + strGUID))
                {
                    if (rkCLSID.CurrentKey != null)
                    {
                        // Implemented Categories is where the docking-category subkey below is
                        // created.
                        using (OBDELIXRegistry rkIC = OBDELIXRegistry.CreateSubKey(rkCLSID, "Implemented Categories"))
                        {
                            if (rkIC.CurrentKey != null)
                            {
                                ADXIEBar ie = null;
                                try
                                {
                                    // The bar type is instantiated with a single int argument 0
                                    // only to read its Size for BarSize; it is disposed in the
                                    // finally below whether or not the writes succeed.
                                    ie = Activator.CreateInstance(t, new object[] { 0 }) as ADXIEBar;
                                    // With an empty MenuText no CLSID values, category, Explorer
                                    // Bars key or toolbar button are written; only the Enum
                                    // clean-up below still runs.
                                    if (!string.IsNullOrEmpty(item.MenuText))
                                    {
                                        // A null name sets the key's default value, so the default
                                        // value and MenuText both hold the menu text.
                                        rkCLSID.CurrentKey.SetValue(null, item.MenuText);
                                        rkCLSID.CurrentKey.SetValue("MenuText", item.MenuText);
                                        rkCLSID.CurrentKey.SetValue("HelpText", item.HelpText);

                                        // Vertical and Horizontal each map to one category GUID
                                        // subkey; any other DockPosition value adds no category.
                                        if (item.DockPosition == ADXIEDockPosition.Vertical)
                                        {
                                            rkIC.CurrentKey.CreateSubKey("{00021493-0000-0000-C000-000000000046}");
                                        }
                                        else if (item.DockPosition == ADXIEDockPosition.Horizontal)
                                        {
                                            rkIC.CurrentKey.CreateSubKey("{00021494-0000-0000-C000-000000000046}");
                                        }

                                        // Only an admin run writes the machine-wide Explorer Bars
                                        // key; the per-user key below is written in both cases,
                                        // and UnregisterBarItems cleans both hives when admin is
                                        // true.
                                        if (admin)
                                        {
                                            using (OBDELIXRegistry rk = OBDELIXRegistry.LocalMachine.CreateKey("Software\\Microsoft\\Internet Explorer\\Explorer Bars\\" + strGUID))
                                            {
                                                if (rk.CurrentKey != null)
                                                {
                                                    // The default value holds the module type name;
                                                    // UnregisterBarItems finds this key again by
                                                    // comparing that value, not by the GUID.
                                                    rk.CurrentKey.SetValue(string.Empty, moduleTypeName);
                                                    if (item.DockPosition == ADXIEDockPosition.Vertical)
                                                    {
                                                        // BarSize is eight bytes: the 32-bit size in
                                                        // little-endian order, then four zero bytes. A width
                                                        // of 300 (0x12C) gives 2C 01 00 00 00 00 00 00.
                                                        // Vertical bars store the width, all others the
                                                        // height.
                                                        rk.CurrentKey.SetValue("BarSize", new byte[8] { (byte)ie.Size.Width, (byte)(ie.Size.Width >> 8), (byte)(ie.Size.Width >> 16), (byte)(ie.Size.Width >> 24), 0, 0, 0, 0 });
                                                    }
                                                    else
                                                    {
                                                        rk.CurrentKey.SetValue("BarSize", new byte[8] { (byte)ie.Size.Height, (byte)(ie.Size.Height >> 8), (byte)(ie.Size.Height >> 16), (byte)(ie.Size.Height >> 24), 0, 0, 0, 0 });
                                                    }
                                                }
                                            }
                                        }

                                        // Same contents as the machine-wide key, written under
                                        // HKEY_CURRENT_USER on every run.
                                        using (OBDELIXRegistry rk = OBDELIXRegistry.CurrentUser.CreateKey("Software\\Microsoft\\Internet Explorer\\Explorer Bars\\" + strGUID))
                                        {
                                            if (rk.CurrentKey != null)
                                            {
                                                rk.CurrentKey.SetValue(string.Empty, moduleTypeName);
                                                if (item.DockPosition == ADXIEDockPosition.Vertical)
                                                {
                                                    rk.CurrentKey.SetValue("BarSize", new byte[8] {(byte)ie.Size.Width, (byte)(ie.Size.Width >> 8), (byte)(ie.Size.Width >> 16), (byte)(ie.Size.Width >> 24), 0, 0, 0, 0});
                                                }
                                                else
                                                {
                                                    rk.CurrentKey.SetValue("BarSize", new byte[8] { (byte)ie.Size.Height, (byte)(ie.Size.Height >> 8), (byte)(ie.Size.Height >> 16), (byte)(ie.Size.Height >> 24), 0, 0, 0, 0 });
                                                }
                                            }
                                        }

                                        // The button entry goes under registryHKLMRoot, so it is
                                        // machine-wide for admin and per user otherwise;
                                        // UnregisterBarItems and UnregisterCommandItems both match
                                        // it by its default value.
                                        if (item.AddToolButton)
                                        {
                                            using (OBDELIXRegistry rkTB = OBDELIXRegistry.CreateSubKey(registryHKLMRoot, "SOFTWARE\\Microsoft\\Internet Explorer\\Extensions\\" + strGUID))
                                            {
                                                if (rkTB.CurrentKey != null)
                                                {
                                                    rkTB.CurrentKey.SetValue(string.Empty, moduleTypeName);
                                                    rkTB.CurrentKey.SetValue("ButtonText", item.MenuText);
                                                    // A fixed CLSID is stored as the button's CLSID and
                                                    // the bar's own GUID as BandCLSID, which links the
                                                    // button to this bar.
                                                    rkTB.CurrentKey.SetValue("CLSID", "{E0DD6CAB-2D10-11D2-8F1A-0000F87ABD16}");
                                                    rkTB.CurrentKey.SetValue("BandCLSID", strGUID);
                                                    // Default Visible is stored as the string "Yes" or
                                                    // "No", not as a number.
                                                    rkTB.CurrentKey.SetValue("Default Visible", item.ToolButtonDefaultVisible ? "Yes" : "No");

                                                    string filePath = string.Empty;
                                                    Uri uriToAsm = new Uri(t.Assembly.CodeBase);
                                                    string localPath = Path.GetDirectoryName(uriToAsm.LocalPath);

                                                    // ToolButtonActiveIcon is a dotted resource path:
                                                    // all parts but the last form the resource base
                                                    // name, and the last part is the resource name.
                                                    if (!string.IsNullOrEmpty(item.ToolButtonActiveIcon))
                                                    {
                                                        string toolButtonResourceBaseName = string.Empty;
                                                        string[] toolButtonResource = item.ToolButtonActiveIcon.Split(new char[] { '.' });
                                                        // For "A.B.C" the loop yields ".A.B", so the
                                                        // ResourceManager base name is t.Namespace + ".A.B"
                                                        // and the object read is "C". A value without a dot
                                                        // leaves the base name empty and the icon is
                                                        // skipped.
                                                        for (int i = 0; i < toolButtonResource.Length - 1; i++)
                                                        {
                                                            toolButtonResourceBaseName = toolButtonResourceBaseName + "." + toolButtonResource[i];
                                                        }
                                                        if (!string.IsNullOrEmpty(toolButtonResourceBaseName))
                                                        {
                                                            ResourceManager rm = new ResourceManager(t.Namespace + toolButtonResourceBaseName, t.Assembly);
                                                            object objectTemp = rm.GetObject(toolButtonResource[toolButtonResource.Length - 1]);
                                                            // Any resource that is not an Icon, including a
                                                            // missing one returned as null, is ignored.
                                                            if (objectTemp is Icon)
                                                            {
                                                                FileStream fs = null;
                                                                Icon ico = objectTemp as Icon;
                                                                try
                                                                {
                                                                    // The file name is the module type name, the item's
                                                                    // hash code and "(Active).ico", e.g.
                                                                    // "N.M.12345(Active).ico"; it matches the
                                                                    // moduleTypeName + ".*.ico" pattern the unregister
                                                                    // helpers delete.
                                                                    filePath = System.IO.Path.Combine(localPath, moduleTypeName + "." + item.GetHashCode().ToString() + "(Active).ico");

                                                                    // An existing file is kept as it is and its path is
                                                                    // still stored; if creating or saving the file
                                                                    // throws, the empty catch skips the HotIcon value.
                                                                    if (!File.Exists(filePath))
                                                                    {
                                                                        fs = new FileStream(filePath, FileMode.Create);
                                                                        ico.Save(fs);
                                                                    }

                                                                    // The active icon becomes the HotIcon value; the
                                                                    // inactive one below becomes Icon.
                                                                    rkTB.CurrentKey.SetValue("HotIcon", filePath);
                                                                }
                                                                catch { }
                                                                finally
                                                                {
                                                                    // The icon read from the resource is disposed after
                                                                    // saving, and the stream is flushed and closed only
                                                                    // when it was opened.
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
                                                    // Same parsing, extraction and naming as the active
                                                    // icon, but with "(Inactive).ico" and the Icon
                                                    // value.
                                                    if (!string.IsNullOrEmpty(item.ToolButtonInactiveIcon))
                                                    {
                                                        string toolButtonResourceBaseName = string.Empty;
                                                        string[] toolButtonResource = item.ToolButtonInactiveIcon.Split(new char[] { '.' });
                                                        for (int i = 0; i < toolButtonResource.Length - 1; i++)
                                                        {
                                                            toolButtonResourceBaseName = toolButtonResourceBaseName + "." + toolButtonResource[i];
                                                        }
                                                        if (!string.IsNullOrEmpty(toolButtonResourceBaseName))
                                                        {
                                                            // For "A.B.C" this reads resource "C" from base name
                                                            // t.Namespace + ".A.B", as for the active icon.
                                                            ResourceManager rm = new ResourceManager(t.Namespace + toolButtonResourceBaseName, t.Assembly);
                                                            object objectTemp = rm.GetObject(toolButtonResource[toolButtonResource.Length - 1]);
                                                            if (objectTemp is Icon)
                                                            {
                                                                FileStream fs = null;
                                                                Icon ico = objectTemp as Icon;
                                                                try
                                                                {
                                                                    filePath = System.IO.Path.Combine(localPath, moduleTypeName + "." + item.GetHashCode().ToString() + "(Inactive).ico");

                                                                    if (!File.Exists(filePath))
                                                                    {
                                                                        fs = new FileStream(filePath, FileMode.Create);
                                                                        ico.Save(fs);
                                                                    }

                                                                    rkTB.CurrentKey.SetValue("Icon", filePath);
                                                                }
                                                                catch { }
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

                                    // Runs for every bar item whether or not MenuText is set. It
                                    // removes the Enum subkey under both category keys, for either
                                    // docking kind, from this Discardable cache area. DeleteSubKey
                                    // with false does not throw when Enum is absent.
                                    using (OBDELIXRegistry rk = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Discardable\\PostSetup\\Component Categories", true))
                                    {
                                        if (rk.CurrentKey != null)
                                        {
                                            using (OBDELIXRegistry rkPC = OBDELIXRegistry.OpenSubKey(rk, "{00021493-0000-0000-C000-000000000046}", true))
                                            {
                                                if (rkPC.CurrentKey != null)
                                                {
                                                    rkPC.CurrentKey.DeleteSubKey("Enum", false);
                                                }
                                            }
                                            using (OBDELIXRegistry rkPC = OBDELIXRegistry.OpenSubKey(rk, "{00021494-0000-0000-C000-000000000046}", true))
                                            {
                                                if (rkPC.CurrentKey != null)
                                                {
                                                    rkPC.CurrentKey.DeleteSubKey("Enum", false);
                                                }
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    // ie is null when construction threw or when the instance is
                                    // not an ADXIEBar.
                                    if (ie != null)
                                    {
                                        ie.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Registers one toolbar. The CLSID key gets the menu and help text when MenuText is set,
        /// and the Toolbar key in HKLM (admin) or HKCU gets a value named by the GUID whose data is
        /// the module type name. Any exception is swallowed.
        /// </summary>
        private static void RegisterToolBarItem(ADXIEToolBarItem item, Type t, string moduleTypeName, bool admin)
        {
            try
            {
                OBDELIXRegistry registryHKCRRoot = null;
                // Braced form as ToString("B") produces it, e.g. "{1234abcd-...}"; it becomes the
                // value name under Toolbar.
                string strGUID = t.GUID.ToString("B");
                if (admin)
                {
                    registryHKCRRoot = OBDELIXRegistry.ClassesRoot;
                }
                else
                {
                    registryHKCRRoot = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes", true);
                }

                using (OBDELIXRegistry rkCLSID = OBDELIXRegistry.CreateSubKey(registryHKCRRoot, "CLSID\\" + strGUID))
                {
                    // The CLSID key is still created when MenuText is empty; only its values are
                    // skipped.
                    if (rkCLSID.CurrentKey != null && !string.IsNullOrEmpty(item.MenuText))
                    {
                        rkCLSID.CurrentKey.SetValue(null, item.MenuText);
                        rkCLSID.CurrentKey.SetValue("MenuText", item.MenuText);
                        rkCLSID.CurrentKey.SetValue("HelpText", item.HelpText);
                    }
                }

                if (admin)
                {
                    using (OBDELIXRegistry rk = OBDELIXRegistry.LocalMachine.CreateKey("SOFTWARE\\Microsoft\\Internet Explorer\\Toolbar"))
                    {
                        if (rk.CurrentKey != null)
                        {
                            // Toolbar entries are values, not subkeys: the name is the CLSID and
                            // the data is the module type name, which UnregisterToolBarItems
                            // matches to delete them.
                            rk.CurrentKey.SetValue(strGUID, moduleTypeName);
                        }
                    }
                }
                else
                {
                    using (OBDELIXRegistry rk = OBDELIXRegistry.CurrentUser.CreateKey("SOFTWARE\\Microsoft\\Internet Explorer\\Toolbar"))
                    {
                        if (rk.CurrentKey != null)
                        {
                            rk.CurrentKey.SetValue(strGUID, moduleTypeName);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Registers one browser context menu command under MenuExt, keyed by Caption, and points
        /// its default value at a generated script file that calls back into the module's command
        /// object with this item's index. Items with an empty Caption register nothing, and
        /// exceptions are swallowed.
        /// </summary>
        private static void RegisterContextMenuCommandItem(ADXIEContextMenuCommandItem item, Type moduleType, int index, string moduleTypeName, bool admin)
        {
            try
            {
                if (!string.IsNullOrEmpty(item.Caption))
                {
                    OBDELIXRegistry registryHKLMRoot = null;
                    if (admin)
                    {
                        registryHKLMRoot = OBDELIXRegistry.LocalMachine;
                    }
                    else
                    {
                        registryHKLMRoot = OBDELIXRegistry.CurrentUser;
                    }
                    // The key name is the caption itself, so two items with the same caption share
                    // one key and the later call overwrites the earlier values.
                    using (OBDELIXRegistry rkIC = OBDELIXRegistry.CreateSubKey(registryHKLMRoot, @"SOFTWARE\Microsoft\Internet Explorer\MenuExt\" + item.Caption))
                    {
                        if (rkIC.CurrentKey != null)
                        {
                            // ModuleType, not the default value, is the marker
                            // UnregisterContextMenuCommandItems matches, because the default value
                            // holds the script URL.
                            rkIC.CurrentKey.SetValue("ModuleType", moduleTypeName);
                            // Contexts is cast to a byte and written as a one-byte binary value
                            // only when nonzero; with zero no Contexts value is written.
                            if ((byte)item.Contexts > 0)
                            {
                                rkIC.CurrentKey.SetValue("Contexts", new byte[] { (byte)item.Contexts });
                            }
                            string filePath = string.Empty;
                            Uri uriToAsm = new Uri(moduleType.Assembly.CodeBase);
                            string localPath = Path.GetDirectoryName(uriToAsm.LocalPath);
                            bool nested = false;
                            // If the module type declares a nested type named
                            // IECustomContextMenuCommands, the script creates it by its nested
                            // name; otherwise it uses a type of that name in the module's
                            // namespace.
                            Type moduleNestedType = moduleType.GetNestedType("IECustomContextMenuCommands");
                            if (moduleNestedType != null)
                            {
                                nested = true;
                            }
                            try
                            {
                                // The script name is the module type name, the item's hash code
                                // and ".js", e.g. "N.M.12345.js", which matches the ".*.js"
                                // pattern the unregister helpers delete.
                                filePath = System.IO.Path.Combine(localPath, moduleTypeName + "." + item.GetHashCode().ToString() + ".js");
                                // An existing script is not rewritten, so a changed index or type
                                // name takes effect only after the file is removed.
                                if (!File.Exists(filePath))
                                {
                                    using (StreamWriter sw = new StreamWriter(filePath, false))
                                    {
                                        sw.WriteLine("<SCRIPT LANGUAGE=\"JavaScript\" defer>");
                                        // menuArguments gives the script the window the menu was
                                        // opened on; it is passed on together with the item index.
                                        sw.WriteLine("  var parentwin = external.menuArguments;");
                                        sw.WriteLine("  var menuItemInstance;");
                                        if (nested)
                                        {
                                            // The ActiveX name uses '+', the reflection form for a
                                            // nested type, e.g. "N.M+IECustomContextMenuCommands"
                                            // for module type "N.M".
                                            sw.WriteLine("  menuItemInstance = new ActiveXObject(\"" + moduleTypeName + "+IECustomContextMenuCommands\");");
                                        }
                                        else
                                        {
                                            sw.WriteLine("  menuItemInstance = new ActiveXObject(\"" + moduleType.Namespace + ".IECustomContextMenuCommands\");");
                                        }
                                        // The index tells ExecuteMenuItem which command to run;
                                        // the created object is disposed right afterwards.
                                        sw.WriteLine("  menuItemInstance.ExecuteMenuItem(parentwin, " + index.ToString() + ");");
                                        sw.WriteLine("  menuItemInstance.Dispose();");
                                        sw.WriteLine("</SCRIPT>");
                                    }
                                }

                                if (File.Exists(filePath))
                                {
                                    rkIC.CurrentKey.SetValue(string.Empty, "file://" + filePath);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes everything the module registered. It creates an instance of t only to get its
        /// full type name, so t needs a parameterless constructor and must be an ADXIEModule. It
        /// tells from where the CLSID key lives whether the registration was machine-wide and reads
        /// the assembly directory from CodeBase. It then removes command, bar, toolbar and context
        /// menu entries and the Browser Helper Objects key. Exceptions are swallowed, and the
        /// instance is disposed whenever it was created.
        /// </summary>
        public static void UnregisterIEModuleInternal(System.Type t)
		{
            bool admin = false;
            ADXIEModule module = null;
            string localPath = string.Empty;
            // Braced GUID, used both for the CLSID key path and as the Browser Helper Objects
            // subkey name.
            string clsid = t.GUID.ToString("B");

			try
			{
				module = Activator.CreateInstance(t) as ADXIEModule;

                // A CLSID key present under HKEY_CLASSES_ROOT is taken as the machine-wide case;
                // otherwise the per-user Software\Classes path is used.
                using (OBDELIXRegistry rkCLS = OBDELIXRegistry.ClassesRoot.OpenKey("CLSID\\" + clsid, true))
                {
                    if (rkCLS.CurrentKey != null)
                    {
                        admin = true;
                        // rootKeyName and rootKey are shared state;
                        // CallUserDefinedRegistrationMethod builds its string argument from
                        // rootKeyName, so the value set here decides which hive that path names.
                        rootKeyName = "HKEY_CLASSES_ROOT\\";
                        rootKey = OBDELIXRegistry.ClassesRoot;
                        // Only the ObjectType value is removed; the CLSID key itself stays.
                        rkCLS.CurrentKey.DeleteValue("ObjectType", false);

                        using (OBDELIXRegistry rk = OBDELIXRegistry.OpenSubKey(rkCLS, "InprocServer32", false))
                        {
                            if (rk.CurrentKey != null)
                            {
                                // An empty or missing CodeBase leaves localPath empty, so the
                                // items are unregistered but no files are deleted.
                                localPath = (string) rk.CurrentKey.GetValue("CodeBase", string.Empty);
                                if (!string.IsNullOrEmpty(localPath))
                                {
                                    // CodeBase is a file URI, and the directory of its local path
                                    // is where the icon and script files were written.
                                    Uri uriToAsm = new Uri(localPath);
                                    localPath = Path.GetDirectoryName(uriToAsm.LocalPath);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Per-user case: admin stays false, so the helpers below clean
                        // HKEY_CURRENT_USER.
                        rootKeyName = "HKEY_CURRENT_USER\\Software\\Classes\\";
                        rootKey = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes", true);
                        using (OBDELIXRegistry rkCUCLS = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes\\CLSID\\" + clsid, true))
                        {
                            if (rkCUCLS.CurrentKey != null)
                            {
                                rkCUCLS.CurrentKey.DeleteValue("ObjectType", false);

                                using (OBDELIXRegistry rk = OBDELIXRegistry.OpenSubKey(rkCUCLS, "InprocServer32", false))
                                {
                                    if (rk.CurrentKey != null)
                                    {
                                        localPath = (string) rk.CurrentKey.GetValue("CodeBase", string.Empty);
                                        if (!string.IsNullOrEmpty(localPath))
                                        {
                                            Uri uriToAsm = new Uri(localPath);
                                            localPath = Path.GetDirectoryName(uriToAsm.LocalPath);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The four helpers take the module's full type name, which is the marker value
                // written at registration; each one catches its own exceptions, so one failing
                // does not stop the next.
                UnregisterCommandItems(module.GetType().FullName, localPath, admin);
                UnregisterBarItems(module.GetType().FullName, localPath, admin);
                UnregisterToolBarItems(module.GetType().FullName, localPath, admin);
                UnregisterContextMenuCommandItems(module.GetType().FullName, localPath, admin);

                if (admin)
                {
                    // The Browser Helper Objects subkey named by the CLSID is deleted in the
                    // matching hive; false means no error if it is absent.
                    using (OBDELIXRegistry rk = OBDELIXRegistry.LocalMachine.OpenKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Browser Helper Objects", true))
                    {
                        if (rk.CurrentKey != null)
                        {
                            rk.CurrentKey.DeleteSubKey(clsid, false);
                        }
                    }
                }
                else
                {
                    using (OBDELIXRegistry rk = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Browser Helper Objects", true))
                    {
                        if (rk.CurrentKey != null)
                        {
                            rk.CurrentKey.DeleteSubKey(clsid, false);
                        }
                    }
                }
            }
			catch {}
            finally
            {
                if (module != null)
                {
                    // The instance existed only to supply its type name.
                    module.Dispose();
                }
            }
        }

        /// <summary>
        /// Removes toolbar-button entries under Extensions whose default value matches the module
        /// type name, then deletes the module's .ico and .js files from localPath. Any exception,
        /// including one from Directory.GetFiles for a missing directory, ends the method silently.
        /// </summary>
        private static void UnregisterCommandItems(string moduleTypeName, string localPath, bool admin)
        {
            OBDELIXRegistry registryHKLMRoot = null;

            try
            {
                if (admin)
                {
                    registryHKLMRoot = OBDELIXRegistry.LocalMachine;
                }
                else
                {
                    registryHKLMRoot = OBDELIXRegistry.CurrentUser;
                }

                using (OBDELIXRegistry rkIC = OBDELIXRegistry.OpenSubKey(registryHKLMRoot, @"SOFTWARE\Microsoft\Internet Explorer\Extensions", true))
                {
                    if (rkIC.CurrentKey != null)
                    {
                        string registeredModuleTypeName = null;
                        ArrayList keysToDelete = new ArrayList();
                        // Names are collected first and deleted in a second loop, so the scan
                        // reads every subkey before any is removed.
                        string[] keyNames = rkIC.CurrentKey.GetSubKeyNames();

                        for (int i = 0; i < keyNames.Length; i++)
                        {
                            using (OBDELIXRegistry rk = OBDELIXRegistry.OpenSubKey(rkIC, keyNames[i], false))
                            {
                                if (rk.CurrentKey != null)
                                {
                                    registeredModuleTypeName = (string)rk.CurrentKey.GetValue(string.Empty, string.Empty);
                                    // Globals.CompareOBDELIXStrings decides the match; a key
                                    // without a default value reads as an empty string.
                                    if (Globals.CompareOBDELIXStrings(registeredModuleTypeName, moduleTypeName))
                                    {
                                        keysToDelete.Add(keyNames[i]);
                                    }
                                }
                            }
                        }
                        for (int i = 0; i < keysToDelete.Count; i++)
                        {
                            try
                            {
                                // Each deletion has its own catch, so one key that cannot be
                                // deleted does not stop the rest.
                                rkIC.CurrentKey.DeleteSubKeyTree((string)keysToDelete[i]);
                            }
                            catch { }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(localPath))
                {
                    // The pattern "N.M.*.ico" for module type "N.M" matches the "(Active)" and
                    // "(Inactive)" icon files written at registration.
                    string[] files = System.IO.Directory.GetFiles(localPath, moduleTypeName + ".*.ico");

                    for (int i = 0; i < files.Length; i++)
                    {
                        try
                        {
                            System.IO.File.Delete(files[i]);
                        }
                        catch { }
                    }
                }

                if (!string.IsNullOrEmpty(localPath))
                {
                    // The ".*.js" pattern matches the context menu scripts;
                    // UnregisterContextMenuCommandItems deletes the same files, so whichever runs
                    // second finds none.
                    string[] files = System.IO.Directory.GetFiles(localPath, moduleTypeName + ".*.js");

                    for (int i = 0; i < files.Length; i++)
                    {
                        try
                        {
                            System.IO.File.Delete(files[i]);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes bar registrations, mirroring the writes in RegisterBarItem: Explorer Bars keys
        /// in HKLM (admin only) and HKCU, button entries under Extensions, icon files and the
        /// cached Enum keys.
        /// </summary>
        private static void UnregisterBarItems(string moduleTypeName, string localPath, bool admin)
        {
            OBDELIXRegistry registryHKLMRoot = null;

            if (admin)
            {
                registryHKLMRoot = OBDELIXRegistry.LocalMachine;
            }
            else
            {
                registryHKLMRoot = OBDELIXRegistry.CurrentUser;
            }

            try
            {
                if (admin)
                {
                    // An admin registration writes Explorer Bars in both hives, so the
                    // machine-wide copy is cleaned here and the per-user copy below is cleaned in
                    // every case.
                    using (OBDELIXRegistry reg = OBDELIXRegistry.LocalMachine.OpenKey(@"Software\Microsoft\Internet Explorer\Explorer Bars", true))
                    {
                        if (reg.CurrentKey != null)
                        {
                            string registeredModuleTypeName = null;
                            ArrayList keysToDelete = new ArrayList();

                            string[] keyNames = reg.CurrentKey.GetSubKeyNames();
                            for (int i = 0; i < keyNames.Length; i++)
                            {
                                using (OBDELIXRegistry rk = OBDELIXRegistry.OpenSubKey(reg, keyNames[i], false))
                                {
                                    if (rk.CurrentKey != null)
                                    {
                                        // Matches the module type name that RegisterBarItem stored
                                        // as the default value.
                                        registeredModuleTypeName = (string)rk.CurrentKey.GetValue(string.Empty, string.Empty);
                                        if (Globals.CompareOBDELIXStrings(registeredModuleTypeName, moduleTypeName))
                                        {
                                            keysToDelete.Add(keyNames[i]);
                                        }
                                    }
                                }
                            }

                            for (int i = 0; i < keysToDelete.Count; i++)
                            {
                                try
                                {
                                    reg.CurrentKey.DeleteSubKeyTree((string)keysToDelete[i]);
                                }
                                catch { }
                            }
                        }
                    }
                }

                // Runs whatever admin is, because RegisterBarItem always writes the per-user
                // Explorer Bars key.
                using (OBDELIXRegistry reg = OBDELIXRegistry.CurrentUser.OpenKey(@"Software\Microsoft\Internet Explorer\Explorer Bars", true))
                {
                    if (reg.CurrentKey != null)
                    {
                        string registeredModuleTypeName = null;
                        ArrayList keysToDelete = new ArrayList();

                        string[] keyNames = reg.CurrentKey.GetSubKeyNames();
                        for (int i = 0; i < keyNames.Length; i++)
                        {
                            using (OBDELIXRegistry rk = OBDELIXRegistry.OpenSubKey(reg, keyNames[i], false))
                            {
                                if (rk.CurrentKey != null)
                                {
                                    registeredModuleTypeName = (string)rk.CurrentKey.GetValue(string.Empty, string.Empty);
                                    if (Globals.CompareOBDELIXStrings(registeredModuleTypeName, moduleTypeName))
                                    {
                                        keysToDelete.Add(keyNames[i]);
                                    }
                                }
                            }
                        }

                        for (int i = 0; i < keysToDelete.Count; i++)
                        {
                            try
                            {
                                reg.CurrentKey.DeleteSubKeyTree((string)keysToDelete[i]);
                            }
                            catch { }
                        }
                    }
                }

                // Repeats the Extensions clean-up of UnregisterCommandItems, which runs first, so
                // this pass usually finds nothing left to delete.
                using (OBDELIXRegistry reg = OBDELIXRegistry.OpenSubKey(registryHKLMRoot, @"SOFTWARE\Microsoft\Internet Explorer\Extensions", true))
                {
                    if (reg.CurrentKey != null)
                    {
                        string registeredModuleTypeName = null;
                        ArrayList keysToDelete = new ArrayList();

                        string[] keyNames = reg.CurrentKey.GetSubKeyNames();
                        for (int i = 0; i < keyNames.Length; i++)
                        {
                            using (OBDELIXRegistry rk = OBDELIXRegistry.OpenSubKey(reg, keyNames[i], false))
                            {
                                if (rk.CurrentKey != null)
                                {
                                    registeredModuleTypeName = (string)rk.CurrentKey.GetValue(string.Empty, string.Empty);
                                    if (Globals.CompareOBDELIXStrings(registeredModuleTypeName, moduleTypeName))
                                    {
                                        keysToDelete.Add(keyNames[i]);
                                    }
                                }
                            }
                        }

                        for (int i = 0; i < keysToDelete.Count; i++)
                        {
                            try
                            {
                                reg.CurrentKey.DeleteSubKeyTree((string)keysToDelete[i]);
                            }
                            catch { }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(localPath))
                {
                    // Icon files are deleted here too; files already removed are simply not
                    // listed.
                    string[] files = System.IO.Directory.GetFiles(localPath, moduleTypeName + ".*.ico");

                    for (int i = 0; i < files.Length; i++)
                    {
                        try
                        {
                            System.IO.File.Delete(files[i]);
                        }
                        catch { }
                    }
                }

                // Clears the Enum subkeys the same way registration does, after the bar keys are
                // gone.
                using (OBDELIXRegistry rk = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Discardable\\PostSetup\\Component Categories", true))
                {
                    if (rk.CurrentKey != null)
                    {
                        using (OBDELIXRegistry rkPC = OBDELIXRegistry.OpenSubKey(rk, "{00021493-0000-0000-C000-000000000046}", true))
                        {
                            if (rkPC.CurrentKey != null)
                            {
                                rkPC.CurrentKey.DeleteSubKey("Enum", false);
                            }
                        }
                        using (OBDELIXRegistry rkPC = OBDELIXRegistry.OpenSubKey(rk, "{00021494-0000-0000-C000-000000000046}", true))
                        {
                            if (rkPC.CurrentKey != null)
                            {
                                rkPC.CurrentKey.DeleteSubKey("Enum", false);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes values under the Toolbar key whose data equals the module type name, in HKLM for
        /// admin and HKCU otherwise.
        /// </summary>
        private static void UnregisterToolBarItems(string moduleTypeName, string localPath, bool admin)
        {
            try
            {
                if (admin)
                {
                    using (OBDELIXRegistry rk = OBDELIXRegistry.LocalMachine.OpenKey("SOFTWARE\\Microsoft\\Internet Explorer\\Toolbar", true))
                    {
                        if (rk.CurrentKey != null)
                        {
                            string registeredModuleTypeName = null;
                            // GetValueNames returns an array, so deleting values inside the loop
                            // does not disturb the iteration.
                            string[] keyNames = rk.CurrentKey.GetValueNames();
                            for (int i = 0; i < keyNames.Length; i++)
                            {
                                registeredModuleTypeName = (string)rk.CurrentKey.GetValue(keyNames[i], string.Empty);
                                if (Globals.CompareOBDELIXStrings(registeredModuleTypeName, moduleTypeName))
                                {
                                    rk.CurrentKey.DeleteValue(keyNames[i], false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    using (OBDELIXRegistry rk = OBDELIXRegistry.CurrentUser.OpenKey("SOFTWARE\\Microsoft\\Internet Explorer\\Toolbar", true))
                    {
                        if (rk.CurrentKey != null)
                        {
                            string registeredModuleTypeName = null;
                            string[] keyNames = rk.CurrentKey.GetValueNames();
                            for (int i = 0; i < keyNames.Length; i++)
                            {
                                registeredModuleTypeName = (string)rk.CurrentKey.GetValue(keyNames[i], string.Empty);
                                if (Globals.CompareOBDELIXStrings(registeredModuleTypeName, moduleTypeName))
                                {
                                    rk.CurrentKey.DeleteValue(keyNames[i], false);
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes MenuExt subkeys whose ModuleType value equals the module type name, then deletes
        /// the module's .js script files from localPath.
        /// </summary>
        private static void UnregisterContextMenuCommandItems(string moduleTypeName, string localPath, bool admin)
        {
            OBDELIXRegistry registryHKLMRoot = null;

            try
            {
                if (admin)
                {
                    registryHKLMRoot = OBDELIXRegistry.LocalMachine;
                }
                else
                {
                    registryHKLMRoot = OBDELIXRegistry.CurrentUser;
                }
                using (OBDELIXRegistry rkIC = OBDELIXRegistry.OpenSubKey(registryHKLMRoot, @"SOFTWARE\Microsoft\Internet Explorer\MenuExt", true))
                {
                    if (rkIC.CurrentKey != null)
                    {
                        string registeredModuleTypeName = null;
                        ArrayList keysToDelete = new ArrayList();
                        string[] keyNames = rkIC.CurrentKey.GetSubKeyNames();
                        for (int i = 0; i < keyNames.Length; i++)
                        {
                            using (OBDELIXRegistry rk = OBDELIXRegistry.OpenSubKey(rkIC, keyNames[i], false))
                            {
                                if (rk.CurrentKey != null)
                                {
                                    registeredModuleTypeName = (string)rk.CurrentKey.GetValue("ModuleType", string.Empty);
                                    if (Globals.CompareOBDELIXStrings(registeredModuleTypeName, moduleTypeName))
                                    {
                                        keysToDelete.Add(keyNames[i]);
                                    }
                                }
                            }
                        }
                        for (int i = 0; i < keysToDelete.Count; i++)
                        {
                            try
                            {
                                // Each deletion has its own catch, so one failing key does not
                                // stop the others or the file clean-up.
                                rkIC.CurrentKey.DeleteSubKeyTree((string)keysToDelete[i]);
                            }
                            catch { }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(localPath))
                {
                    string[] files = System.IO.Directory.GetFiles(localPath, moduleTypeName + ".*.js");

                    for (int i = 0; i < files.Length; i++)
                    {
                        try
                        {
                            System.IO.File.Delete(files[i]);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

		/// <summary>
		/// Finds a static method marked ComRegisterFunctionAttribute (bRegister true) or
		/// ComUnregisterFunctionAttribute on the type or its bases. It invokes that method with
		/// either the type itself or a registry path string, depending on its single parameter. It
		/// throws InvalidOperationException when the method is not static, has the wrong signature
		/// or is found more than once; with no marked method it does nothing.
		/// </summary>
		private void CallUserDefinedRegistrationMethod(Type type, bool bRegister)
		{
			bool bFound = false;
			Type attrType = null;
			if (bRegister)
				attrType = typeof(ComRegisterFunctionAttribute);
			else
				attrType = typeof(ComUnregisterFunctionAttribute);

			//Find the method with the ComRegister/ComUnregisterFunction attribute, no matter how 
			//it is scoped; more than one such method throws an exception.
            for (Type baseType = type; !bFound && baseType != null; baseType = baseType.BaseType)
            {

                // Each level is searched with public, non-public, static and instance flags; the
                // outer loop stops after the first level that had a match, so further base types
                // are searched only when nothing was found below.
                MethodInfo[] mi = baseType.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
                int count = mi.Length;
                for (int i = 0; i < count; i++)
                {
                    MethodInfo m = mi[i];
                    if (m.GetCustomAttributes(attrType, true).Length > 0)
                    {
                        //Check for static.
                        if (!m.IsStatic)
                        {
                            if (bRegister)
                                throw new InvalidOperationException("Invalid operation (non static ComRegisterFunction).");
                            else
                                throw new InvalidOperationException("Invalid operation (non static ComUnregisterFunction).");
                        }

                        //Check the signature to make sure its takes a single type parameter, and is void returning
                        ParameterInfo[] parms = m.GetParameters();
                        // The accepted signatures are void M(string) and void M(Type); anything
                        // else throws.
                        if (m.ReturnType != typeof(void) || parms == null || parms.Length != 1 ||
                            (parms[0].ParameterType != typeof(string) && parms[0].ParameterType != typeof(Type)))
                        {
                            if (bRegister)
                                throw new InvalidOperationException("Invalid operation (invalid ComRegisterFunction signature).");
                            else
                                throw new InvalidOperationException("Invalid operation (invalid ComUnregisterFunction signature).");
                        }

                        //Check that we only found one such method.
                        if (bFound)
                        {
                            // bFound is set only after a successful invoke, so a second match on
                            // the same level throws after the first has already run.
                            if (bRegister)
                                throw new InvalidOperationException("Invalid operation (multiple ComRegisterFunctions).");
                            else
                                throw new InvalidOperationException("Invalid operation (multiple ComUnregisterFunctions).");
                        }

                        //Invoke the method.
                        object[] parm = new object[1];
                        // For a string parameter the argument is a registry path such as
                        // "HKEY_CLASSES_ROOT\CLSID\{GUID}" or
                        // "HKEY_CURRENT_USER\Software\Classes\CLSID\{GUID}", depending on
                        // rootKeyName.
                        if (parms[0].ParameterType == typeof(string))
                        {
                            Guid guid = Marshal.GenerateGuidForType(type);
                            // Guid.ToString() gives the bare form, so the braces are added and the
                            // text upper-cased with the invariant culture.
                            parm[0] = rootKeyName + "CLSID\\{" + guid.ToString().ToUpper(System.Globalization.CultureInfo.InvariantCulture) + "}";
                        }
                        else
                        {
                            parm[0] = type;
                        }

                        // The method is static, so the target is null.
                        m.Invoke(null, parm);

                        bFound = true;
                    }
                }
            }
        }
		#endregion
	}
	#endregion
}
