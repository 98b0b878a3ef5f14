using System;
using System.ComponentModel;

namespace ObroVik.IE
{
	[DesignTimeVisible(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	[ToolboxItem(false)]
	public sealed class ADXIECommandItem : Component
	{
		private bool m_bDisposed;
		private ADXIECommandCollection m_oCollection;
		private ADXIEModule m_oModule;
		private string m_sCaption = string.Empty;
		private string m_sCommandGuid = Guid.NewGuid().ToString("B").ToUpper();
		private bool m_bShowInToolbar = true;
		private ADXIECommandMenuType m_eShowInMenu;
		private bool m_bDefaultVisible = true;
		private string m_sHelpText = string.Empty;
		private string m_sActiveIcon = string.Empty;
		private string m_sInactiveIcon = string.Empty;
		private ADXIEMenuItemClick_EventHandler m_oClick;
		private bool m_bInUse;

		public ADXIECommandItem(IContainer container)
		{
			container.Add(this);
		}

		public ADXIECommandItem()
		{
		}

		[Category("ObroVik IE Command")]
		public event ADXIEMenuItemClick_EventHandler OnClick
		{
			add { lock (this) m_oClick += value; }
			remove { lock (this) m_oClick -= value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !m_bDisposed)
			{
				m_bDisposed = true;
				if (m_oCollection != null)
					m_oCollection.Remove(this);
			}
			base.Dispose(disposing);
		}

		[Category("ObroVik IE Command")]
		[DefaultValue("")]
		public string Caption
		{
			get { lock (this) return m_sCaption; }
			set { lock (this) m_sCaption = value; }
		}

		[Category("ObroVik IE Command")]
		public string CommandGuid
		{
			get { lock (this) return m_sCommandGuid; }
			set { lock (this) m_sCommandGuid = value; }
		}

		[Category("ObroVik IE Command")]
		[DefaultValue(true)]
		public bool ShowInToolbar
		{
			get { lock (this) return m_bShowInToolbar; }
			set { lock (this) m_bShowInToolbar = value; }
		}

		[Category("ObroVik IE Command")]
		[DefaultValue(ADXIECommandMenuType.cmtNone)]
		public ADXIECommandMenuType ShowInMenu
		{
			get { lock (this) return m_eShowInMenu; }
			set { lock (this) m_eShowInMenu = value; }
		}

		[Category("ObroVik IE Command")]
		[DefaultValue(true)]
		public bool DefaultVisible
		{
			get { lock (this) return m_bDefaultVisible; }
			set { lock (this) m_bDefaultVisible = value; }
		}

		[Category("ObroVik IE Command")]
		[DefaultValue("")]
		public string HelpText
		{
			get { lock (this) return m_sHelpText; }
			set { lock (this) m_sHelpText = value; }
		}

		[Category("ObroVik IE Command")]
		[DefaultValue("")]
		[Editor(typeof(OBDELIXIconEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ActiveIcon
		{
			get { lock (this) return m_sActiveIcon; }
			set { lock (this) m_sActiveIcon = value; }
		}

		[Category("ObroVik IE Command")]
		[DefaultValue("")]
		[Editor(typeof(OBDELIXIconEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string InactiveIcon
		{
			get { lock (this) return m_sInactiveIcon; }
			set { lock (this) m_sInactiveIcon = value; }
		}

		internal void SetCollection(ADXIECommandCollection oCollection)
		{
			m_oCollection = oCollection;
			if (oCollection != null)
				m_oModule = oCollection.Owner;
		}

		internal void DoClick(object oHtmlDocument)
		{
			if (m_oClick != null && !m_bInUse)
			{
				m_bInUse = true;
				try
				{
					m_oClick(this, oHtmlDocument);
				}
				catch (Exception e)
				{
					m_oModule.DoError(this, ADXIEExternalException.Wrap(e));
				}
				finally
				{
					m_bInUse = false;
				}
			}
		}
	}
}
