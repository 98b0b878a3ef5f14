using System.ComponentModel;

namespace ObroVik.IE
{
	[DesignTimeVisible(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	[ToolboxItem(false)]
	public sealed class ADXIEToolBarItem : Component
	{
		private bool m_bDisposed;
		private ADXIEToolBarCollection m_oCollection;
		private ADXIEToolbar m_oToolBarObj;
		private bool m_bLoadAtStartup;
		private string m_sHelpText = string.Empty;
		private string m_sMenuText = string.Empty;
		private ADXIEToolBarPosition m_ePosition;
		private string m_sToolBarType = string.Empty;

		public ADXIEToolBarItem(IContainer container)
		{
			container.Add(this);
		}

		public ADXIEToolBarItem()
		{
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

		[Category("ObroVik IE ToolBar")]
		[Description("REQUIRED. The type name of the toolbar.")]
		[DefaultValue("")]
		[Editor(typeof(ADXIEItemTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ADXIEForCheckingPurposesConverter))]
		public string ToolBarType
		{
			get { lock (this) return m_sToolBarType; }
			set { lock (this) m_sToolBarType = value; }
		}

		[Category("ObroVik IE ToolBar")]
		[DefaultValue("")]
		public string HelpText
		{
			get { lock (this) return m_sHelpText; }
			set { lock (this) m_sHelpText = value; }
		}

		[Category("ObroVik IE ToolBar")]
		[DefaultValue("")]
		public string MenuText
		{
			get { lock (this) return m_sMenuText; }
			set { lock (this) { if (!string.IsNullOrEmpty(value)) m_sMenuText = value; } }
		}

		[Category("ObroVik IE ToolBar")]
		[DefaultValue(false)]
		public bool LoadAtStartup
		{
			get { lock (this) return m_bLoadAtStartup; }
			set { lock (this) m_bLoadAtStartup = value; }
		}

		[Category("ObroVik IE ToolBar")]
		[DefaultValue(ADXIEToolBarPosition.tpExpBar)]
		public ADXIEToolBarPosition Position
		{
			get { lock (this) return m_ePosition; }
			set { lock (this) m_ePosition = value; }
		}

		[Browsable(false)]
		public ADXIEToolbar ToolBarObj
		{
			get { lock (this) return m_oToolBarObj; }
		}

		internal void SetCollection(ADXIEToolBarCollection oCollection)
		{
			m_oCollection = oCollection;
		}

		internal void SetToolBarObj(ADXIEToolbar oToolBar)
		{
			m_oToolBarObj = oToolBar;
		}
	}
}
