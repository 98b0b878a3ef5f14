using System;
using System.Collections;

namespace ObroVik.IE
{
	public class ADXIECommandCollection : CollectionBase, IDisposable
	{
		private ADXIEModule m_oOwner;

		public ADXIECommandCollection(ADXIEModule oOwner)
		{
			m_oOwner = oOwner;
		}

		public ADXIEModule Owner
		{
			get { return m_oOwner; }
		}

		public ADXIECommandItem this[int iIndex]
		{
			get { return (ADXIECommandItem)InnerList[iIndex]; }
		}

		public int Add(ADXIECommandItem oItem)
		{
			oItem.SetCollection(this);
			return InnerList.Add(oItem);
		}

		public void Remove(ADXIECommandItem oItem)
		{
			InnerList.Remove(oItem);
		}

		public void Dispose()
		{
			InnerList.Clear();
		}
	}
}
