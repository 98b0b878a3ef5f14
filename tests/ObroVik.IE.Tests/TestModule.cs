using System;
using System.Runtime.InteropServices;
using ObroVik.IE;

namespace ObroVik.IE.Tests
{
	/// <summary>
	/// A module as a program declares it: one toolbar and one explorer bar loaded at startup, one
	/// toolbar that is not, a context-menu item and a command item.
	/// </summary>
	[Guid("3B8E2F41-7C55-4D0A-A1E2-5F60718293A4"), ComVisible(true)]
	public class TestModule : ADXIEModule
	{
		public const string MenuCaption = "ObroVik Test Explore";

		public ADXIEToolBarItem Toolbar = new ADXIEToolBarItem();
		public ADXIEToolBarItem IdleToolbar = new ADXIEToolBarItem();
		public ADXIEBarItem Bar = new ADXIEBarItem();
		public ADXIEContextMenuCommandItem MenuItem = new ADXIEContextMenuCommandItem();
		public ADXIECommandItem Command = new ADXIECommandItem();

		public TestModule()
		{
			ModuleName = "ObroVik Test Module";
			Toolbar.ToolBarType = typeof(TestToolbar).FullName;
			Toolbar.MenuText = "Test Toolbar";
			Toolbar.LoadAtStartup = true;
			ToolBars.Add(Toolbar);
			IdleToolbar.ToolBarType = typeof(TestIdleToolbar).FullName;
			IdleToolbar.LoadAtStartup = false;
			ToolBars.Add(IdleToolbar);
			Bar.BarType = typeof(TestBar).FullName;
			Bar.LoadAtStartup = true;
			Bars.Add(Bar);
			MenuItem.Caption = MenuCaption;
			ContextMenu.Add(MenuItem);
			Command.Caption = "Test Command";
			Commands.Add(Command);
		}
	}
}
