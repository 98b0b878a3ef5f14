using System;
using System.IO;
using Microsoft.Win32;
using ObroVik.IE;
using Xunit;

namespace ObroVik.IE.Tests
{
	public class RegistrationTests
	{
		private const string sClasses = @"Software\Classes\CLSID\";
		private const string sToolbars = @"SOFTWARE\Microsoft\Internet Explorer\Toolbar";
		private const string sMenu = @"SOFTWARE\Microsoft\Internet Explorer\MenuExt\" + TestModule.MenuCaption;
		private const string sHelpers = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Browser Helper Objects\";

		[Fact]
		public void RegistrationWritesTheEntriesAndUnregistrationRemovesThem()
		{
			string sModule = typeof(TestModule).GUID.ToString("B");
			string sToolbar = typeof(TestToolbar).GUID.ToString("B");
			string sIdle = typeof(TestIdleToolbar).GUID.ToString("B");
			string sBar = typeof(TestBar).GUID.ToString("B");
			// The installer's class registration comes first, as regasm writes it.
			using (RegistryKey oServer = Registry.CurrentUser.CreateSubKey(sClasses + sModule + @"\InprocServer32"))
				oServer.SetValue("CodeBase", typeof(TestModule).Assembly.CodeBase);
			try
			{
				ADXIEModule.RegisterIEModuleInternal(typeof(TestModule));

				Assert.Equal("ObroVik Test Module", Read(sClasses + sModule, ""));
				Assert.NotNull(Registry.CurrentUser.OpenSubKey(sHelpers + sModule));
				Assert.Equal(typeof(TestModule).FullName, Read(sToolbars, sToolbar));
				Assert.Equal(typeof(TestModule).FullName, Read(sToolbars, sIdle));
				Assert.Equal("Test Toolbar", Read(sClasses + sToolbar, "MenuText"));
				Assert.Equal(typeof(TestModule).FullName, Read(sMenu, "ModuleType"));
				string sScript = ((string)Read(sMenu, "")).Substring("file://".Length);
				Assert.Contains("ExecuteMenuItem(parentwin, 0)", File.ReadAllText(sScript));

				ADXIEModule.UnregisterIEModuleInternal(typeof(TestModule));

				Assert.Null(Registry.CurrentUser.OpenSubKey(sHelpers + sModule));
				Assert.Null(Read(sToolbars, sToolbar));
				Assert.Null(Read(sToolbars, sIdle));
				Assert.Null(Registry.CurrentUser.OpenSubKey(sMenu));
				Assert.False(File.Exists(sScript));
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(sClasses + sModule, false);
				Registry.CurrentUser.DeleteSubKeyTree(sClasses + sToolbar, false);
				Registry.CurrentUser.DeleteSubKeyTree(sClasses + sIdle, false);
				Registry.CurrentUser.DeleteSubKeyTree(sClasses + sBar, false);
			}
		}

		private static object Read(string sKey, string sName)
		{
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(sKey))
				return oKey == null ? null : oKey.GetValue(sName);
		}
	}
}
