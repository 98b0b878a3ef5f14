/*
 * Removes the ObjectType value from a COM class's registry key during unregistration. The
 * ComUnregisterFunction attribute has UnregisterIECommand called with the class's Type when the
 * assembly is unregistered for COM. The method first opens the CLSID key under ClassesRoot
 * read-only only to test whether it exists; if it does, it reopens that key writable and deletes
 * the value there, otherwise it deletes it under the current user's Software\Classes\CLSID key.
 * Each key is closed by its using block, and any exception is caught and dropped, so the call
 * returns without error.
 */
namespace ObroVik.IE
{
#region using

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing.Design;

#endregion using

    /// <summary>
    /// Represents an IE module.
    /// </summary>
    public partial class ADXIEModule : Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
    {
        /// <summary>
        /// Contains various command registration/unregistration routines
        /// </summary>
        public partial class ADXIECommandDispatcher : Component
        {
            /// <summary>
            /// Unregisters the given command
            /// </summary>
            /// <param name="t"></param>
            [ComUnregisterFunction]
            public static void UnregisterIECommand(Type t)
            {
                bool upg = false;
                // The "B" format gives the GUID in braces, the form used for CLSID key names.
                string clsid = t.GUID.ToString("B");
                OBDELIXRegistry classes_root = null;
                OBDELIXRegistry user = null;
                try
                {
                    classes_root = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + clsid, false);
                    using (classes_root)
                    {
                        if (null != classes_root.CurrentKey)
                        {
                            // A key found here sends the deletion to ClassesRoot; otherwise the
                            // per-user classes key is used.
                            upg = true;
                        }
                    }

                    if (upg)
                    {
                        // Reopened with write access, since the first open was read-only.
                        classes_root = OBDELIXRegistry.ClassesRoot.OpenKey(@"CLSID\" + clsid, true);
                        using (classes_root)
                        {
                            if (null != classes_root.CurrentKey)
                            {
                                classes_root.CurrentKey.DeleteValue("ObjectType", false);
                            }
                        }
                    }
                    else
                    {
                        // Reached when no CLSID key was found under ClassesRoot; the per-user key
                        // is opened writable directly.
                        user = OBDELIXRegistry.CurrentUser.OpenKey(@"Software\Classes\CLSID\" + clsid, true);
                        using (user)
                        {
                            if (null != user.CurrentKey)
                            {
                                user.CurrentKey.DeleteValue("ObjectType", false);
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
