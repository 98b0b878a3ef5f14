// Stands in for the browser object of one window (IWebBrowser2) and the site it hands its helper
// modules and bands: QueryService, the connection point of its events (DWebBrowserEvents2),
// ShowBrowserBar, the band site's window (IOleWindow), and navigation: BeforeNavigate2 (which may
// cancel), the page fetched over HTTP with WebRequest (the http_proxy of the internet's stand-in
// applies) and parsed into the DOM of stubs/IEInterop, NavigateComplete2 and DocumentComplete;
// OnQuit when the window closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using mshtml;
using ObroVik.IE;

namespace IEHost
{
	[Guid("5E3B9F14-2A6C-4D70-B8E1-6C9D0A2F4E37"), ComVisible(true)]
	public class CBrowser : Interop.SHDocVw.WebBrowser, IConnectionPointContainer, IServiceProviderCOM, IInputObjectSite, IOleWindow
	{
		private const string sHelpers = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Browser Helper Objects";
		private CBrowserWindow m_oWindow;
		private CConnectionPoint m_oEvents;
		private List<object> m_aModules = new List<object>();
		private List<IDeskBand> m_aBands = new List<IDeskBand>();
		private string m_sLocationUrl = string.Empty;
		private HTMLDocumentClass m_oDocument = new HTMLDocumentClass("", "about:blank");
		private int m_iNavigation;

		/// <summary>
		/// Every host is reached through the internet's stand-in (http_proxy), so all share the
		/// proxy's connections, where each host had its own two: a request that a worker's abort
		/// leaves unread would hold one of them and stall every other host's requests.
		/// </summary>
		static CBrowser()
		{
			ServicePointManager.DefaultConnectionLimit = 100;
		}

		public CBrowser(CBrowserWindow oWindow)
		{
			m_oWindow = oWindow;
			m_oEvents = new CConnectionPoint(this, typeof(ADXIEWebBrowserEvents).GUID);
		}

		public List<object> aModules
		{
			get { return m_aModules; }
		}

		public List<IDeskBand> aBands
		{
			get { return m_aBands; }
		}

		/// <summary>As the browser at a window's start: creates each registered helper module of an installed program and sites it.</summary>
		public void LoadHelpers()
		{
			using (RegistryKey oHelpers = Registry.CurrentUser.OpenSubKey(sHelpers))
			{
				if (oHelpers == null)
					return;
				foreach (string sClsid in oHelpers.GetSubKeyNames())
				{
					Type oType = CComRegistry.oClass(sClsid);
					if (oType == null || !CComRegistry.aInstalled.Contains(oType.Assembly))
						continue;
					object oModule = Activator.CreateInstance(oType);
					m_aModules.Add(oModule);
					((IObjectWithSite)oModule).SetSite(this);
				}
			}
		}

		public string LocationURL
		{
			get { return m_sLocationUrl; }
		}

		public object Document
		{
			get { return m_oDocument; }
		}

		public void Stop()
		{
			m_iNavigation++;
		}

		/// <summary>Flag 1 (navOpenInNewWindow) or a named target opens a window of its own.</summary>
		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string sTarget = TargetFrameName as string;
			bool bNewWindow = (Flags is int && ((int)Flags & 1) != 0) || (!string.IsNullOrEmpty(sTarget) && sTarget != "_self" && sTarget != "_top");
			if (bNewWindow)
				CBrowserWindow.OpenWindow(Convert.ToString(URL));
			else
				Navigate(Convert.ToString(URL));
		}

		public void Navigate(string sUrl)
		{
			int iNavigation = ++m_iNavigation;
			object oUrl = sUrl, oFlags = 0, oFrame = "", oPost = null, oHeaders = "";
			bool bCancel = false;
			foreach (object oSink in m_oEvents.aSinks())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).BeforeNavigate2(this, ref oUrl, ref oFlags, ref oFrame, ref oPost, ref oHeaders, ref bCancel);
			if (bCancel || iNavigation != m_iNavigation)
				return;
			string sHtml = sFetch(ref sUrl);
			if (iNavigation != m_iNavigation)
				return;
			m_sLocationUrl = sUrl;
			m_oDocument = new HTMLDocumentClass(sHtml, sUrl);
			m_oWindow.ShowPage(sUrl, m_oDocument);
			oUrl = sUrl;
			foreach (object oSink in m_oEvents.aSinks())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).NavigateComplete2(this, ref oUrl);
			foreach (object oSink in m_oEvents.aSinks())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).DocumentComplete(this, ref oUrl);
		}

		/// <summary>The page's HTML; sUrl becomes the address answered after redirects. An error shows as its page.</summary>
		private static string sFetch(ref string sUrl)
		{
			if (sUrl.StartsWith("about:"))
				return string.Empty;
			try
			{
				HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(sUrl);
				oRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";
				// The browser's connections are its own, apart from those of the code it hosts.
				oRequest.ConnectionGroupName = "IEHost";
				using (WebResponse oResponse = oRequest.GetResponse())
				{
					sUrl = oResponse.ResponseUri.AbsoluteUri;
					return sRead(oResponse);
				}
			}
			catch (WebException e) when (e.Response != null)
			{
				using (e.Response)
					return sRead(e.Response);
			}
			catch (Exception e)
			{
				return "<html><head><title>Cannot display the webpage</title></head><body><p>" + WebUtility.HtmlEncode(e.Message) + "</p></body></html>";
			}
		}

		private static string sRead(WebResponse oResponse)
		{
			string sCharset = oResponse is HttpWebResponse ? ((HttpWebResponse)oResponse).CharacterSet : null;
			Encoding oEncoding = Encoding.UTF8;
			try
			{
				if (!string.IsNullOrEmpty(sCharset))
					oEncoding = Encoding.GetEncoding(sCharset);
			}
			catch (ArgumentException)
			{
			}
			using (StreamReader oReader = new StreamReader(oResponse.GetResponseStream(), oEncoding))
				return oReader.ReadToEnd();
		}

		/// <summary>As the browser when its window closes: OnQuit to every sink, then bands and modules are unsited and released.</summary>
		public void Quit()
		{
			m_iNavigation++;
			foreach (object oSink in m_oEvents.aSinks())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).OnQuit();
			foreach (IDeskBand oBand in m_aBands)
			{
				oBand.CloseDW(0);
				((IObjectWithSite)oBand).SetSite(null);
			}
			foreach (object oModule in m_aModules)
			{
				((IObjectWithSite)oModule).SetSite(null);
				((IDisposable)oModule).Dispose();
			}
			m_aBands.Clear();
			m_aModules.Clear();
		}

		/// <summary>Creates the band of that CLSID from the modules' assemblies once, sites it, asks its size and shows or hides it.</summary>
		public void ShowBrowserBar(object pvaClsid, object pvarShow, object pvarSize)
		{
			Guid oClsid = new Guid(Convert.ToString(pvaClsid));
			bool bShow = Convert.ToBoolean(pvarShow);
			IDeskBand oBand = m_aBands.Find(o => o.GetType().GUID == oClsid);
			if (oBand == null && bShow)
			{
				Type oType = null;
				foreach (object oModule in m_aModules)
					foreach (Type oCandidate in oModule.GetType().Assembly.GetTypes())
						if (oCandidate.GUID == oClsid && typeof(IDeskBand).IsAssignableFrom(oCandidate) && !oCandidate.IsAbstract)
							oType = oCandidate;
				if (oType == null)
					return;
				oBand = (IDeskBand)Activator.CreateInstance(oType);
				m_aBands.Add(oBand);
				((IObjectWithSite)oBand).SetSite(this);
				DESKBANDINFO oInfo = new DESKBANDINFO();
				oInfo.dwMask = DBIM.MINSIZE | DBIM.ACTUAL | DBIM.TITLE | DBIM.MODEFLAGS;
				oBand.GetBandInfo(m_aBands.Count, 0, ref oInfo);
				IntPtr hBand;
				oBand.GetWindow(out hBand);
				m_oWindow.AddBand(Control.FromHandle(hBand), Math.Max(oInfo.ptMinSize.Y, oInfo.ptActual.Y));
			}
			if (oBand != null)
				oBand.ShowDW(bShow);
		}

		public void QueryService(ref Guid guidService, ref Guid riid, out object ppvObject)
		{
			if (guidService == ExplorerGUIDs.IID_IWebBrowserApp)
				ppvObject = this;
			else if (guidService == ExplorerGUIDs.IID_IShellBrowser)
				ppvObject = m_oWindow;
			else
				ppvObject = null;
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			ppCP = riid == typeof(ADXIEWebBrowserEvents).GUID ? m_oEvents : null;
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			ppEnum = null;
		}

		public void OnFocusChangeIS(object punkObj, int fSetFocus)
		{
		}

		/// <summary>As the band site: the window of the browser that the bands show in.</summary>
		public void GetWindow(out IntPtr phwnd)
		{
			m_oWindow.GetWindow(out phwnd);
		}

		public void ContextSensitiveHelp(bool fEnterMode)
		{
		}
	}
}
