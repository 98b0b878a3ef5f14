/*
 * Reads a whole XML document into a flat list of nodes: one per reader node, plus one per
 * attribute placed right after its element. Callers can then step through the list with a cursor
 * or read it by index. A parse failure is reported to the exception drain and leaves the list
 * empty instead of throwing.
 */
using System;
using System.Xml;
using System.Collections;

namespace libSystem
{
	public class csXmlNodes
	{
		public	csXmlNodes( System.IO.Stream xmldoc_stream )
		{
			try
			{
				XmlTextReader	xtr	= new XmlTextReader(xmldoc_stream);

				parse_nodes(xtr);

				xtr.Close();
			}
			catch(Exception ex)
			{
				CExceptionsDrain.OnException(ex);
				m_nodes.Clear();
			}
		}


		public	csXmlNodes( string xmldoc_uri )
		{
			try
			{
				XmlTextReader	xtr	= new XmlTextReader(xmldoc_uri);

				parse_nodes(xtr);

				xtr.Close();
			}
			catch(Exception ex)
			{
				CExceptionsDrain.OnException(ex);
				m_nodes.Clear();
			}
		}


		public int Count
		{
			get
			{
				return m_nodes.Count;
			}
		}
			
		
		public csXmlNode this[int index]
		{
			get
			{
				return (csXmlNode)m_nodes[index];
			}
		}


		/// <summary>
		/// The cursor starts before the first node and moves before the check, so while(Read())
		/// visits every node. With 3 nodes, Read gives 0 (true), 1 (true), 2 (true), 3 (false).
		/// </summary>
		public bool Read()
		{
			m_cursor ++;

			if(m_cursor<m_nodes.Count)
				return true;
			else
				return false;
		}


		public bool ReadBack()
		{
			// Moves back one node and returns false once the cursor is before the first node, a
			// position where Node cannot be read.
			m_cursor--;

			if(m_cursor<0)
				return false;
			else
				return true;
		}


		public csXmlNode Node
		{
			get
			{
				// Valid only after a Read call that returned true.
				return (csXmlNode)m_nodes[m_cursor];
			}
		}


		private void parse_nodes(XmlTextReader xtr)
		{
			m_nodes.Clear();

			// A null resolver stops the reader from fetching external resources such as DTDs.
			xtr.XmlResolver = null;

			csXmlNode	node;

			while(xtr.Read())
			{
				node			= new csXmlNode();
				node.NodeType	= xtr.NodeType;
				node.Name		= xtr.Name;
				node.Value		= xtr.Value;
				node.Depth		= xtr.Depth;

				m_nodes.Add(node);

				if(xtr.HasAttributes)
				{
					for(int i=0;i<xtr.AttributeCount;i++)
					{
						// Attribute nodes keep the element's attribute order and take the reader's
						// attribute depth, which is one more than the element's. MoveToElement
						// steps back to the element so that the next Read continues after it.
						xtr.MoveToAttribute(i);

						node			= new csXmlNode();
						node.NodeType	= xtr.NodeType;
						node.Name		= xtr.Name;
						node.Value		= xtr.Value;
						node.Depth		= xtr.Depth;

						m_nodes.Add(node);
					}

					xtr.MoveToElement();
				}

			}
		}


		private ArrayList m_nodes = new ArrayList();
		private int m_cursor=-1;
	}
}
