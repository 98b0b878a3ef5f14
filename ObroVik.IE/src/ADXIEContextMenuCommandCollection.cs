using System;
using System.Collections;

namespace ObroVik.IE
{
	public class ADXIEContextMenuCommandCollection : CollectionBase, IDisposable
	{
		private ADXIEModule m_oOwner;

		public ADXIEContextMenuCommandCollection(ADXIEModule oOwner)
		{
			m_oOwner = oOwner;
		}

		public ADXIEModule Owner
		{
			get { return m_oOwner; }
		}

		public ADXIEContextMenuCommandItem this[int iIndex]
		{
			get { return (ADXIEContextMenuCommandItem)InnerList[iIndex]; }
		}

		public int Add(ADXIEContextMenuCommandItem oItem)
		{
			oItem.SetCollection(this);
			return InnerList.Add(oItem);
		}

		public void Remove(ADXIEContextMenuCommandItem oItem)
		{
			InnerList.Remove(oItem);
		}

		public void Dispose()
		{
			InnerList.Clear();
		}
	}
}
