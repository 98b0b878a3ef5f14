/*
 * Keeps an ordered list of string key/value pairs whose keys must be registered before any value
 * is set or read. Keys are unique and non-empty. They are matched by exact, case-sensitive
 * comparison in a linear scan. Values start empty, and index accessors follow registration order.
 */
using System;
using System.Collections;

namespace libSystem
{
	public class CKeyValueArray
	{
		private class CItem
		{
			public string m_sKey 	= string.Empty;
			public string m_sValue 	= string.Empty;
		}

		ArrayList m_oaItems 	= new ArrayList();

		public CKeyValueArray()
		{
		}

		/// <summary>
		/// Rejects null, empty and duplicate keys. A new pair is appended with an empty value, so
		/// its index is nCount()-1.
		/// </summary>
		public void RegisterKey(string a_sKey)
		{
			if(a_sKey == null || a_sKey == string.Empty)
			{
				throw new Exception("Key must be valid string");
			}

			int idx = nItem(a_sKey);
			if(idx >= 0)
			{
				throw new Exception("Key ( " + a_sKey + " )is already defined.");
			}

			CItem i 	= new CItem();
			i.m_sKey	= a_sKey;

			m_oaItems.Add(i);
		}

		public void SetKeyValue(string a_sKey, string a_sValue)
		{
			int i = nItem(a_sKey);
			if(i < 0)
			{
				throw new Exception("Unknown Key ( " + a_sKey + " )");
			}

			oItem(i).m_sValue = a_sValue;
		}

		public string sValue(string a_sKey)
		{
			int i = nItem(a_sKey);
			if(i < 0)
			{
				throw new Exception("Unknown Key ( " + a_sKey + " )");
			}
			return oItem(i).m_sValue;
		}

		public int nCount()
		{
			return m_oaItems.Count;
		}

		public string sKey(int a_nItem)
		{
			if(a_nItem < 0 || a_nItem >= m_oaItems.Count)
			{
				throw new Exception("Invalid index - " + a_nItem.ToString() );
			}
			return oItem(a_nItem).m_sKey;
		}

		public string sValue(int a_nItem)
		{
			if(a_nItem < 0 || a_nItem >= m_oaItems.Count)
			{
				throw new Exception("Invalid index - " + a_nItem.ToString() );
			}
			return oItem(a_nItem).m_sValue;
		}

		public void Clear()
		{
			m_oaItems.Clear();
		}
		/// <summary>
		/// Keeps every registered key and resets only the values, unlike Clear, which also removes
		/// the keys.
		/// </summary>
		public void ClearValues()
		{
			for(int i = 0; i < nCount(); i++)
			{
				oItem(i).m_sValue = string.Empty;
			}
		}
		//UTILS
		private int nItem(string a_sKey)
		{
			// Returns the first matching index or -1. Registered keys are never null, so a null
			// key yields -1 and the public lookups throw "Unknown Key".
			for(int i = 0; i < m_oaItems.Count; i++)
			{
				if(oItem(i).m_sKey == a_sKey)
				{
					return i;
				}
			}
			return -1;
		}

		private CItem oItem(int a_nItem)
		{

			return (CItem)(m_oaItems[a_nItem]);
		}
	}
}
