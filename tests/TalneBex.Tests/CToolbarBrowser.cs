using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows.Forms;
using ObroVik.IE;

namespace TalneBex.Tests
{
	/// <summary>
	/// Plays the browser for a toolbar: it is the site (QueryService hands out itself as the
	/// browser object), the connection point of the browser's events, and the WebBrowser that the
	/// toolbar stops and sends to other pages (each Navigate2 is recorded, nothing is loaded).
	/// </summary>
	[Guid("2B7C6E11-8F43-4D2A-A6B9-3E51C0D7F284"), ComVisible(true)]
	public class CToolbarBrowser : IConnectionPointContainer, IConnectionPoint, IServiceProviderCOM, IInputObjectSite,
		Interop.SHDocVw.WebBrowser
	{
		public ArrayList aSinks = new ArrayList();
		public ArrayList aNavigations = new ArrayList();
		public int iStops = 0;
		public string sLocationUrl = "about:blank";

		public object Document { get { return this; } }

		public string LocationURL { get { return sLocationUrl; } }

		public void Stop() { iStops++; }

		/// <summary>Records the URL and the new-window flag as "url|flag".</summary>
		public void Navigate2(ref object oUrl, ref object oFlags, ref object oTargetFrameName, ref object oPostData, ref object oHeaders)
		{
			aNavigations.Add(oUrl + "|" + oFlags);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints oEnum) { oEnum = null; }

		public void FindConnectionPoint(ref Guid oIid, out IConnectionPoint oPoint)
		{
			oPoint = oIid == typeof(ADXIEWebBrowserEvents).GUID ? this : null;
		}

		public void GetConnectionInterface(out Guid oIid) { oIid = typeof(ADXIEWebBrowserEvents).GUID; }
		public void GetConnectionPointContainer(out IConnectionPointContainer oContainer) { oContainer = this; }
		public void Advise(object oSink, out int iCookie) { aSinks.Add(oSink); iCookie = aSinks.Count; }
		public void Unadvise(int iCookie) { aSinks[iCookie - 1] = null; }
		public void EnumConnections(out IEnumConnections oEnum) { oEnum = null; }

		public void QueryService(ref Guid oService, ref Guid oIid, out object oObject)
		{
			oObject = oService == ExplorerGUIDs.IID_IWebBrowserApp || oService == ExplorerGUIDs.IID_IShellBrowser ? this : null;
		}

		public void OnFocusChangeIS(object oObject, int iFocus) { }

		/// <summary>Sites the toolbar as the browser does.</summary>
		public void Site(IEToolbar a_oToolbar)
		{
			((IObjectWithSite)a_oToolbar).SetSite(this);
		}

		public void Unsite(IEToolbar a_oToolbar)
		{
			((IObjectWithSite)a_oToolbar).SetSite(null);
		}

		/// <summary>The browser has arrived at a page: its location changes and NavigateComplete2 fires.</summary>
		public void NavigateComplete(string a_sUrl)
		{
			sLocationUrl = a_sUrl;
			object oUrl = a_sUrl;
			foreach (object oSink in aSinks.ToArray())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).NavigateComplete2(this, ref oUrl);
		}

		/// <summary>Runs the thread's Windows Forms messages until fDone holds or about a_iMs pass.</summary>
		public static void Pump(Func<bool> fDone, int a_iMs = 5000)
		{
			for (int i = 0; i < a_iMs / 10 && !fDone(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
