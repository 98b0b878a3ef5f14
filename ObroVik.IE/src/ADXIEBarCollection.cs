using System;
using System.Collections;

namespace ObroVik.IE
{
	public class ADXIEBarCollection : CollectionBase, IDisposable
	{
		private ADXIEModule m_oOwner;

		public ADXIEBarCollection(ADXIEModule oOwner)
		{
			m_oOwner = oOwner;
		}

		public ADXIEModule Owner
		{
			get { return m_oOwner; }
		}

		public ADXIEBarItem this[int iIndex]
		{
			get { return (ADXIEBarItem)InnerList[iIndex]; }
		}

		public int Add(ADXIEBarItem oItem)
		{
			oItem.SetCollection(this);
			return InnerList.Add(oItem);
		}

		public void Remove(ADXIEBarItem oItem)
		{
			InnerList.Remove(oItem);
		}

		public int IndexOf(string sTypeName)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				if (Globals.CompareOBDELIXStrings(this[i].BarType, sTypeName))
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
