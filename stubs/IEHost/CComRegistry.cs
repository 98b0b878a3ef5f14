// Stands in for COM's class registry on Windows: what regasm /codebase writes for an installer
// (the class keys of the assembly's COM-visible classes, then their [ComRegisterFunction]s), and
// the creation of a class by CLSID or ProgID from those keys, as the browser and its scripts do.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace IEHost
{
	public static class CComRegistry
	{
		private const string sClasses = @"Software\Classes\";

		/// <summary>The programs installed in this process: the browser loads their helper modules.</summary>
		public static List<Assembly> aInstalled = new List<Assembly>();

		public static void Register(Assembly oAssembly)
		{
			List<Type> aTypes = new List<Type>();
			foreach (Type oType in oAssembly.GetExportedTypes())
			{
				ComVisibleAttribute oVisible = (ComVisibleAttribute)Attribute.GetCustomAttribute(oType, typeof(ComVisibleAttribute), false);
				if (oType.IsClass && !oType.IsAbstract && oVisible != null && oVisible.Value && oType.GetConstructor(Type.EmptyTypes) != null)
					aTypes.Add(oType);
			}
			foreach (Type oType in aTypes)
			{
				string sClsid = oType.GUID.ToString("B").ToUpperInvariant();
				using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(sClasses + @"CLSID\" + sClsid))
				{
					oKey.SetValue("", oType.FullName);
					using (RegistryKey oServer = oKey.CreateSubKey("InprocServer32"))
					{
						oServer.SetValue("", "mscoree.dll");
						oServer.SetValue("ThreadingModel", "Both");
						oServer.SetValue("Class", oType.FullName);
						oServer.SetValue("Assembly", oAssembly.FullName);
						oServer.SetValue("CodeBase", oAssembly.CodeBase);
					}
					using (RegistryKey oProgId = oKey.CreateSubKey("ProgId"))
						oProgId.SetValue("", oType.FullName);
				}
				using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(sClasses + oType.FullName + @"\CLSID"))
					oKey.SetValue("", sClsid);
			}
			// As regasm: each class's registration function, the nearest one up its base classes.
			foreach (Type oType in aTypes)
				for (Type oLevel = oType; oLevel != null; oLevel = oLevel.BaseType)
				{
					MethodInfo oFunction = Array.Find(oLevel.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						o => o.IsDefined(typeof(ComRegisterFunctionAttribute), false));
					if (oFunction == null)
						continue;
					oFunction.Invoke(null, new object[] { oType });
					break;
				}
			if (!aInstalled.Contains(oAssembly))
				aInstalled.Add(oAssembly);
		}

		/// <summary>The class a CLSID names, from its InprocServer32 key; null when not registered.</summary>
		public static Type oClass(string sClsid)
		{
			using (RegistryKey oServer = Registry.CurrentUser.OpenSubKey(sClasses + @"CLSID\" + sClsid.ToUpperInvariant() + @"\InprocServer32"))
			{
				if (oServer == null || oServer.GetValue("CodeBase") == null)
					return null;
				Assembly oAssembly = Assembly.LoadFrom(new Uri((string)oServer.GetValue("CodeBase")).LocalPath);
				return oAssembly.GetType((string)oServer.GetValue("Class"), false);
			}
		}

		/// <summary>new ActiveXObject(ProgID), as a script creates a class.</summary>
		public static object oCreate(string sProgId)
		{
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(sClasses + sProgId + @"\CLSID"))
			{
				Type oType = oKey == null ? null : oClass((string)oKey.GetValue(""));
				if (oType == null)
					throw new COMException("Automation server can't create object: " + sProgId);
				return Activator.CreateInstance(oType);
			}
		}
	}
}
