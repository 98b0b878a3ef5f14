using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	[ComVisible(true)]
	public class ADXIEToolbar : ADXIEUserControl, IObjectWithSite, IDeskBand, IInputObject
	{
		private IInputObjectSite m_oSite;
		private object m_oHtmlDocument;
		private bool m_bRegMode;
		private int m_iCurrentThread;

		[Category("ObroVik IE Application")]
		public event ADXIEBeforeNavigate2_EventHandler BeforeNavigate2;

		[Category("ObroVik IE Application")]
		public event ADXIENavigateComplete2_EventHandler NavigateComplete2;

		[Category("ObroVik IE Application")]
		public event ADXIEDocumentComplete_EventHandler DocumentComplete;

		public ADXIEToolbar() : base()
		{
			InitializeComponent();
		}

		public ADXIEToolbar(int mode) : base()
		{
			m_bRegMode = true;
			InitializeComponent();
		}

		[Browsable(false)]
		public object IEObj
		{
			get { lock (this) return ieObj; }
		}

		[Browsable(false)]
		public object HTMLDocumentObj
		{
			get
			{
				lock (this)
				{
					if (ieObj == null)
						return null;
					m_oHtmlDocument = ieObj.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, ieObj, null);
					return m_oHtmlDocument;
				}
			}
		}

		public virtual IContainer GetContainer()
		{
			return null;
		}

		private void InitializeComponent()
		{
			if (m_bRegMode)
				return;
			m_iCurrentThread = Win32.GetCurrentThreadId();
			lock (ADXIEModule.CurrentInstance)
			{
				ADXIEModule oModule = ADXIEModule.CurrentInstance[m_iCurrentThread] as ADXIEModule;
				if (oModule != null)
				{
					int iIndex = oModule.ToolBars.IndexOf(GetType().FullName);
					if (iIndex != -1)
						oModule.ToolBars[iIndex].SetToolBarObj(this);
				}
			}
		}

		void IObjectWithSite.SetSite(object site)
		{
			lock (ADXIEModule.CurrentInstance)
			{
				if (site == null)
				{
					RemoveEvents();
					if (nativeWindow != null)
					{
						nativeWindow.Dispose();
						nativeWindow = null;
					}
					if (m_oSite != null)
					{
						MarshalEx.ReleaseComObject(m_oSite);
						m_oSite = null;
					}
					if (ieObj != null)
					{
						MarshalEx.ReleaseComObject(ieObj);
						ieObj = null;
					}
				}
				else
				{
					m_oSite = site as IInputObjectSite;
					Guid oService = ExplorerGUIDs.IID_IWebBrowserApp;
					Guid oIid = ExplorerGUIDs.IID_IUnknown;
					object oBrowser;
					((IServiceProviderCOM)site).QueryService(ref oService, ref oIid, out oBrowser);
					if (oBrowser != null)
					{
						ieObj = oBrowser;
						nativeWindow = new InternalMessaging(GetType().FullName, this);
						InitEvents(ieObj);
					}
				}
			}
		}

		void IObjectWithSite.GetSite(ref Guid riid, out object site)
		{
			site = m_oSite;
		}

		void IDeskBand.GetWindow(out IntPtr hwnd)
		{
			hwnd = Handle;
		}

		void IDeskBand.ContextSensitiveHelp(bool enterMode)
		{
		}

		void IDeskBand.ShowDW(bool show)
		{
			if (show)
				Show();
			else
				Hide();
		}

		void IDeskBand.CloseDW(int reserved)
		{
			((IDeskBand)this).ShowDW(false);
		}

		void IDeskBand.ResizeBorderDW(IntPtr borderRectangle, object toolbarSite, bool reserved)
		{
		}

		void IDeskBand.GetBandInfo(int bandID, int viewMode, ref DESKBANDINFO info)
		{
			if ((info.dwMask & DBIM.MINSIZE) == DBIM.MINSIZE)
			{
				info.ptMinSize.X = MinimumSize.Width;
				info.ptMinSize.Y = Height;
			}
			if ((info.dwMask & DBIM.MAXSIZE) == DBIM.MAXSIZE)
			{
				info.ptMaxSize.X = -1;
				info.ptMaxSize.Y = Height;
			}
			if ((info.dwMask & DBIM.INTEGRAL) == DBIM.INTEGRAL)
			{
				info.ptIntegral.X = 1;
				info.ptIntegral.Y = 1;
			}
			if ((info.dwMask & DBIM.ACTUAL) == DBIM.ACTUAL)
			{
				info.ptActual.X = Width;
				info.ptActual.Y = Height;
			}
			if ((info.dwMask & DBIM.TITLE) == DBIM.TITLE)
				info.wszTitle = string.Empty;
			if ((info.dwMask & DBIM.MODEFLAGS) == DBIM.MODEFLAGS)
				info.dwModeFlags = DBIMF.DBIMF_NORMAL;
			if ((info.dwMask & DBIM.BKCOLOR) == DBIM.BKCOLOR)
				info.dwMask = info.dwMask & ~DBIM.BKCOLOR;
		}

		void IInputObject.UIActivateIO(int activate, ref MSG msg)
		{
			if (activate != 0)
				Focus();
		}

		int IInputObject.HasFocusIO()
		{
			return ContainsFocus ? Win32.S_OK : Win32.S_FALSE;
		}

		int IInputObject.TranslateAcceleratorIO(ref MSG msg)
		{
			return Win32.S_FALSE;
		}

		internal override void DoBeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
		{
			ADXIEBeforeNavigate2_EventHandler oHandler = BeforeNavigate2;
			if (oHandler == null)
				return;
			try
			{
				ADXIEBeforeNavigate2EventArgs oArgs = new ADXIEBeforeNavigate2EventArgs(pDisp, url, Convert.ToInt32(flags), Convert.ToString(targetFrameName), postData, Convert.ToString(headers), cancel);
				oHandler(oArgs);
				cancel = oArgs.Cancel;
			}
			catch (Exception e)
			{
				DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		internal override void DoNavigateComplete2(object pDisp, ref object url)
		{
			ADXIENavigateComplete2_EventHandler oHandler = NavigateComplete2;
			if (oHandler == null)
				return;
			try
			{
				oHandler(new ADXIENavigateComplete2EventArgs(pDisp, Convert.ToString(url)));
			}
			catch (Exception e)
			{
				DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		internal override void DoDocumentComplete(object pDisp, ref object url)
		{
			ADXIEDocumentComplete_EventHandler oHandler = DocumentComplete;
			if (oHandler == null)
				return;
			try
			{
				oHandler(pDisp, Convert.ToString(url));
			}
			catch (Exception e)
			{
				DoError(this, ADXIEExternalException.Wrap(e));
			}
		}
	}
}
