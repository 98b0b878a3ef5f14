// Stands in for the browser's connection point of its events (DWebBrowserEvents2): the sinks that
// were advised, by cookie.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace IEHost
{
	[Guid("2C7E5B0A-4D1F-4E8B-9A36-1F0C2D3E4B51"), ComVisible(true)]
	public class CConnectionPoint : IConnectionPoint
	{
		private IConnectionPointContainer m_oContainer;
		private Guid m_oIid;
		private SortedDictionary<int, object> m_oSinks = new SortedDictionary<int, object>();
		private int m_iCookie;

		public CConnectionPoint(IConnectionPointContainer oContainer, Guid oIid)
		{
			m_oContainer = oContainer;
			m_oIid = oIid;
		}

		/// <summary>The sinks advised now, in the order they came; one that unadvises meanwhile still gets this event.</summary>
		public List<object> aSinks()
		{
			return new List<object>(m_oSinks.Values);
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++m_iCookie;
			m_oSinks[pdwCookie] = pUnkSink;
		}

		public void Unadvise(int dwCookie)
		{
			m_oSinks.Remove(dwCookie);
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = m_oIid;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			ppCPC = m_oContainer;
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			ppEnum = null;
		}
	}
}
