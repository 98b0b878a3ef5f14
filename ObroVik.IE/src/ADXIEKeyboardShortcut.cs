using System;
using System.ComponentModel;

namespace ObroVik.IE
{
	[DesignTimeVisible(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class ADXIEKeyboardShortcut : Component
	{
		private string m_sShortcutText = string.Empty;
		private bool m_bEnabled = true;

		public ADXIEKeyboardShortcut(IContainer container)
		{
			container.Add(this);
		}

		public ADXIEKeyboardShortcut()
		{
		}

		[Category("ObroVik IE Keyboard Shortcut")]
		public event EventHandler Action;

		[Category("ObroVik IE Keyboard Shortcut")]
		[DefaultValue("")]
		[Editor(typeof(ADXIEShortcutEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ShortcutText
		{
			get { lock (this) return m_sShortcutText; }
			set { lock (this) m_sShortcutText = value; }
		}

		[Category("ObroVik IE Keyboard Shortcut")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { lock (this) return m_bEnabled; }
			set { lock (this) m_bEnabled = value; }
		}

		internal void DoAction()
		{
			if (Action != null)
				Action(this, EventArgs.Empty);
		}
	}
}
