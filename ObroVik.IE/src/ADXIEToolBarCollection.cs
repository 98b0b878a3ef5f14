using System;
using System.Collections;

namespace ObroVik.IE
{
	public class ADXIEToolBarCollection : CollectionBase, IDisposable
	{
		private ADXIEModule m_oOwner;

		public ADXIEToolBarCollection(ADXIEModule oOwner)
		{
			m_oOwner = oOwner;
		}

		public ADXIEModule Owner
		{
			get { return m_oOwner; }
		}

		public ADXIEToolBarItem this[int iIndex]
		{
			get { return (ADXIEToolBarItem)InnerList[iIndex]; }
		}

		public int Add(ADXIEToolBarItem oItem)
		{
			oItem.SetCollection(this);
			return InnerList.Add(oItem);
		}

		public void Remove(ADXIEToolBarItem oItem)
		{
			InnerList.Remove(oItem);
		}

		public int IndexOf(string sTypeName)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				if (Globals.CompareOBDELIXStrings(this[i].ToolBarType, sTypeName))
					return i;
			}
			return -1;
		}

		public void Dispose()
		{
			InnerList.Clear();
		}
	}
}
