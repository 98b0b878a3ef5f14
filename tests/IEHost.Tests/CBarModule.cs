using System;
using System.Runtime.InteropServices;
using ObroVik.IE;

namespace IEHost.Tests
{
	/// <summary>A program of one's own on the framework: a module with one explorer bar, loaded at startup, registered as IEModule registers.</summary>
	[Guid("6D2B8E53-1F47-4A9C-B3E0-7C85D1A2F964"), ComVisible(true)]
	public class CBarModule : ADXIEModule
	{
		public ADXIEBarItem oBar = new ADXIEBarItem();

		public CBarModule()
		{
			oBar.BarType = typeof(CExplorerBar).FullName;
			oBar.LoadAtStartup = true;
			Bars.Add(oBar);
		}

		[ComRegisterFunction]
		public static void RegisterIEModule(Type t)
		{
			ADXIEModule.RegisterIEModuleInternal(t);
		}

		[ComUnregisterFunction]
		public static void UnregisterIEModule(Type t)
		{
			ADXIEModule.UnregisterIEModuleInternal(t);
		}
	}
}
