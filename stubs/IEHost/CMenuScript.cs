// Stands in for the browser's context-menu extensions (MenuExt): the entries registered under
// Internet Explorer\MenuExt, and the run of an entry's script as the browser's script engine would
// run the one the framework writes (new ActiveXObject(ProgID); ExecuteMenuItem(parentwin, index)).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace IEHost
{
	public class CMenuScript
	{
		private const string sMenuExt = @"SOFTWARE\Microsoft\Internet Explorer\MenuExt";
		private const int iContextSelection = 0x10;

		public string sCaption;
		public string sScriptUrl;

		/// <summary>The entries that the menu of a text selection offers.</summary>
		public static List<CMenuScript> aForSelection()
		{
			List<CMenuScript> aScripts = new List<CMenuScript>();
			using (RegistryKey oMenus = Registry.CurrentUser.OpenSubKey(sMenuExt))
			{
				if (oMenus == null)
					return aScripts;
				foreach (string sCaption in oMenus.GetSubKeyNames())
					using (RegistryKey oMenu = oMenus.OpenSubKey(sCaption))
					{
						byte[] aContexts = oMenu.GetValue("Contexts") as byte[];
						string sScript = oMenu.GetValue("") as string;
						if (sScript != null && (aContexts == null || (aContexts[0] & iContextSelection) != 0))
							aScripts.Add(new CMenuScript { sCaption = sCaption, sScriptUrl = sScript });
					}
			}
			return aScripts;
		}

		/// <summary>Runs the script with the page's window as its menu arguments.</summary>
		public void Run(object oHtmlWindow)
		{
			string sScript = File.ReadAllText(new Uri(sScriptUrl).LocalPath);
			string sProgId = Regex.Match(sScript, "new ActiveXObject\\(\"([^\"]+)\"\\)").Groups[1].Value;
			int iIndex = int.Parse(Regex.Match(sScript, "ExecuteMenuItem\\(parentwin, (\\d+)\\)").Groups[1].Value);
			object oInstance = CComRegistry.oCreate(sProgId);
			oInstance.GetType().InvokeMember("ExecuteMenuItem", BindingFlags.InvokeMethod, null, oInstance, new object[] { oHtmlWindow, iIndex });
			oInstance.GetType().InvokeMember("Dispose", BindingFlags.InvokeMethod, null, oInstance, null);
		}
	}
}
