using System;
using System.IO;
using System.Xml;

namespace libSystem
{
	/// <summary>
	/// Summary description for csXmlDocument.
	/// </summary>
	public class csXmlDocument
	{
		/// <summary>
		/// This root has no name of its own; the document's top-level elements become its
		/// SubElements.
		/// </summary>
		private csXmlElement  m_document = new csXmlElement();


		public csXmlDocument(Stream xmldoc_stream)
		{
			csXmlNodes xns = new csXmlNodes(xmldoc_stream);
			populate_document_elements(xns);
		}

		public csXmlDocument(string xmldoc_uri)
		{
			csXmlNodes xns = new csXmlNodes(xmldoc_uri);
			populate_document_elements(xns);
		}

		private void populate_document_elements(csXmlNodes xns)
		{
			csXmlElement current_element = Document;

			while (xns.Read())
			{
				// A node at the current element's depth or above closes it: an EndElement its own
				// element, any other node a self-closing element, which has no EndElement.
				while (current_element != Document && current_element.Depth >= xns.Node.Depth)
					current_element = current_element.Parent;

				switch (xns.Node.NodeType)
				{
					case XmlNodeType.XmlDeclaration:
						break;

					// Opening an element makes it current, and its EndElement returns to its
					// Parent. The current element therefore always tracks the innermost open
					// element.
					case XmlNodeType.Element:
						csXmlElement new_element = new csXmlElement();
						new_element.Name  = xns.Node.Name;
						new_element.Depth = xns.Node.Depth;
						current_element.SubElements.Add(new_element);
						new_element.Parent = current_element;
						current_element    = new_element;
						break;

					// Attaches to the current element, which is the most recently opened one.
					case XmlNodeType.Attribute:
						csXmlAttribute attribute = new csXmlAttribute();
						attribute.Name  = xns.Node.Name;
						attribute.Value = xns.Node.Value;
						current_element.Attributes.Add(attribute);
						break;

					case XmlNodeType.Text:
						// Assignment replaces earlier text, so when several text or CDATA pieces
						// occur only the last remains.
						current_element.Text = xns.Node.Value;
						break;

					case XmlNodeType.CDATA:
						current_element.Text = xns.Node.Value;
						break;

					// Closed above, with the elements at its depth.
					case XmlNodeType.EndElement:
						break;

					case XmlNodeType.EndEntity:
						break;

				}
			}
		}

		public csXmlElement Document
		{
			get
			{
				return m_document;
			}
		}


	}

}
