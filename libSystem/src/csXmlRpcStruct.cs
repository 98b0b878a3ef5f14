/*
 * Holds XML-RPC struct members keyed by name in sorted order. ToXml wraps each member's own XML
 * inside value and struct tags, in ascending name order.
 */
using System;
using System.Collections;

namespace libSystem
{
	public class csXmlRpcStruct : csXmlRpcValue
	{
		private SortedList m_members;

		public csXmlRpcStruct()
		{
			m_members = new SortedList();
		}

		public void Add(csXmlRpcStructMember member)
		{
			// SortedList.Add throws ArgumentException if a member with the same name is already
			// present.
			m_members.Add(member.Name, member);
		}

		public void Clear()
		{
			m_members.Clear();
		}
   
		public int Count
		{
			get
			{
				return m_members.Count;
			}
		}

		public csXmlRpcStructMember this[string name]
		{
			get
			{
				// Returns null when no member has that name.
				return (csXmlRpcStructMember)m_members[name];
			}
		}

		public csXmlRpcStructMember this[int index]
		{
			get
			{
				return (csXmlRpcStructMember)m_members.GetByIndex(index);
			}
		}
     
		public override string ToXml()
		{
			string s = String.Empty;
			s+="<value>";
				s+="<struct>";
					for (int i=0; i<m_members.Count; i++)
						s+=((csXmlRpcStructMember)m_members.GetByIndex(i)).ToXml();
				s+="</struct>";
			s+="</value>";
			return s;
		}
	}
}
