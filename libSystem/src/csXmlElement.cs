/*
 * One node of an in-memory XML tree, holding a name, text, depth, attributes, child elements and a
 * link to its parent. Names are stored trimmed and lower-cased, so comparisons against Name must
 * use lower case. Parent and Depth are plain setters, and nothing here keeps them consistent with
 * the SubElements list a node is placed in.
 */
using System;

namespace libSystem
{
	/// <summary>
	/// Summary description for csXmlElement.
	/// </summary>
	public class csXmlElement
	{
		private csXmlElement	m_parent		= null;
		private string			m_name			= "";
		private string			m_text			= "";
		private int				m_depth			= 0;
		private csXmlAttributes	m_attributes	= new csXmlAttributes();
		private csXmlElements	m_sub_elements	= new csXmlElements();


		public csXmlElement()
		{
		}


		public bool HasAttributes
		{
			get
			{
				if(m_attributes.Count>0)
					return true;
				else
					return false;
			}
		}


		public bool HasSubElements
		{
			get
			{
				if(m_sub_elements.Count > 0)
					return true;
				else
					return false;
			}
		}


		public bool HasParent
		{
			get
			{
				if(m_parent == null)
					return false;
				else
					return true;
			}
		}


		public csXmlAttributes Attributes
		{
			get
			{
				return m_attributes;
			}
		}


		public csXmlElements SubElements
		{
			get
			{
				return m_sub_elements;
			}
		}


		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				// A null name throws on this line.
				string name = value.Trim();
				name = name.ToLower();
				m_name = name;
			}
		}


		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value;
			}
		}


		public int Depth
		{
			get
			{
				return m_depth;
			}
			set
			{
				m_depth = value;
			}
		}


		public csXmlElement Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				m_parent = value;
			}
		}
	}
}
