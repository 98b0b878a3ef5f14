using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows.Forms;
using ObroVik.IE;

namespace ObroVik.IE.Tests
{
	/// <summary>
	/// Stands in for the browser: it is the site (QueryService hands out itself as the browser),
	/// the browser object (ShowBrowserBar, Document) and the connection point of its events and of
	/// its document's events. Sinks are kept by cookie; Unadvise clears the slot.
	/// </summary>
	[Guid("6F1D3A52-0B7E-4C1A-9D55-2C3E4F5A6B70"), ComVisible(true)]
	public class TestBrowser : IConnectionPointContainer, IConnectionPoint, IServiceProviderCOM, IOleWindow, IInputObjectSite
	{
		public ArrayList Sinks = new ArrayList();
		public ArrayList Bands = new ArrayList();
		public int Unadvised;

		public object Document { get { return this; } }

		/// <summary>The browser object also serves as the HTML window that the menu script hands over.</summary>
		public object document { get { return this; } }

		public void EnumConnectionPoints(out IEnumConnectionPoints oEnum) { oEnum = null; }

		public void FindConnectionPoint(ref Guid oIid, out IConnectionPoint oPoint)
		{
			bool bKnown = oIid == typeof(ADXIEWebBrowserEvents).GUID || oIid == typeof(IHTMLDocumentEvents2).GUID;
			oPoint = bKnown ? this : null;
		}

		public void GetConnectionInterface(out Guid oIid) { oIid = typeof(ADXIEWebBrowserEvents).GUID; }
		public void GetConnectionPointContainer(out IConnectionPointContainer oContainer) { oContainer = this; }
		public void Advise(object oSink, out int iCookie) { Sinks.Add(oSink); iCookie = Sinks.Count; }
		public void Unadvise(int iCookie) { Sinks[iCookie - 1] = null; Unadvised++; }
		public void EnumConnections(out IEnumConnections oEnum) { oEnum = null; }

		public void QueryService(ref Guid oService, ref Guid oIid, out object oObject)
		{
			oObject = oService == ExplorerGUIDs.IID_IWebBrowserApp || oService == ExplorerGUIDs.IID_IShellBrowser ? this : null;
		}

		public void GetWindow(out IntPtr hWnd) { hWnd = IntPtr.Zero; }
		public void ContextSensitiveHelp(bool bEnterMode) { }
		public void OnFocusChangeIS(object oObject, int iFocus) { }

		/// <summary>As the browser does: creates the band of that CLSID once, sites it, asks its info and shows it.</summary>
		public void ShowBrowserBar(object oClsid, object oShow, object oSize)
		{
			if (!(bool)oShow)
				return;
			Guid oGuid = new Guid((string)oClsid);
			foreach (object oBand in Bands)
				if (oBand.GetType().GUID == oGuid)
					return;
			foreach (Type oType in GetType().Assembly.GetTypes())
			{
				if (oType.GUID != oGuid || !typeof(IDeskBand).IsAssignableFrom(oType))
					continue;
				object oBand = Activator.CreateInstance(oType);
				Bands.Add(oBand);
				((IObjectWithSite)oBand).SetSite(this);
				DESKBANDINFO oInfo = new DESKBANDINFO();
				oInfo.dwMask = DBIM.MINSIZE | DBIM.ACTUAL | DBIM.TITLE;
				((IDeskBand)oBand).GetBandInfo(0, 0, ref oInfo);
				((IDeskBand)oBand).ShowDW(true);
			}
		}

		/// <summary>Fires BeforeNavigate2, then (unless cancelled) NavigateComplete2 and DocumentComplete; returns cancel.</summary>
		public bool Navigate(string sUrl)
		{
			object oUrl = sUrl, oFlags = 0, oFrame = "", oPost = null, oHeaders = "";
			bool bCancel = false;
			foreach (object oSink in Sinks.ToArray())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).BeforeNavigate2(this, ref oUrl, ref oFlags, ref oFrame, ref oPost, ref oHeaders, ref bCancel);
			if (bCancel)
				return true;
			foreach (object oSink in Sinks.ToArray())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).NavigateComplete2(this, ref oUrl);
			foreach (object oSink in Sinks.ToArray())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).DocumentComplete(this, ref oUrl);
			return false;
		}

		public void Quit()
		{
			foreach (object oSink in Sinks.ToArray())
				if (oSink is ADXIEWebBrowserEvents)
					((ADXIEWebBrowserEvents)oSink).OnQuit();
		}

		/// <summary>A click on the page as the document fires it; returns whether the default action may run.</summary>
		public bool ClickDocument(object oEvent)
		{
			bool bDefault = true;
			foreach (object oSink in Sinks.ToArray())
				if (oSink is IHTMLDocumentEvents2)
					bDefault &= ((IHTMLDocumentEvents2)oSink).onclick(oEvent);
			return bDefault;
		}

		/// <summary>Runs the thread's Windows Forms messages until bDone holds or about two seconds pass.</summary>
		public static void Pump(Func<bool> fDone)
		{
			for (int i = 0; i < 200 && !fDone(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
