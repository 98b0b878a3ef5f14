/*
 * Walks the parsed element tree of an XML-RPC document and collects each value found directly
 * under a param element into Params. A value is either simple or a struct. Struct members take
 * their name and value as the walk passes through them, and are added to the struct as the walk
 * unwinds.
 */
namespace libSystem
{
	public class csXmlRpcDocument:csXmlDocument
	{
		public csXmlRpcDocument(System.IO.Stream xmldoc_stream):base(xmldoc_stream)
		{
			populate_xmlrpc_document(this.Document,null,null);;
		}
		public csXmlRpcParams Params
		{
			get
			{
				return m_params;
			}
		}

		private enum PARSE_STATE{	UNDEFINED=0,
									STRUCT=1,
									VALUE=2		}

		private csXmlRpcParams m_params = new csXmlRpcParams();

		/// <summary>
		/// Visits the first child, then each next sibling through the parent's cursor, recursively,
		/// so val and member flow downward and sideways but never back up. The second switch runs
		/// only after those calls return.
		/// </summary>
		private void populate_xmlrpc_document(csXmlElement element,csXmlRpcValue val,csXmlRpcStructMember member)
		{
			csXmlRpcParam	param;

			switch(element.Name)
			{
				case "param":

				break;

				case "value":
					if(element.HasSubElements)
					{
						if(element.SubElements[0].Name == "struct")
						{
							val = new csXmlRpcStruct();
							if(member != null)
								member.Value = val;
						}
						else
						{
							// For <value><int>5</int></value> this creates a simple value with
							// text "5" and type name "int"; a bare <value>text</value> gets no
							// type name.
							val = new csXmlRpcSimpleValue(element.SubElements[0].Text,element.SubElements[0].Name);
							if(member != null)
							member.Value = val;
						}
					}
					else
					{
						val = new csXmlRpcSimpleValue(element.Text);
						if(member != null)
							member.Value = val;
					}
				break;

				case "member":
					member = new csXmlRpcStructMember();
				break;

				case "name":
					member.Name = element.Text;
				break;
			}

			if(element.HasSubElements)
				populate_xmlrpc_document(element.SubElements[0],val,member);

			if(element.HasParent)
			{
				element.Parent.SubElements.CursorNext();
				if(!element.Parent.SubElements.CursorAtEnd)
					populate_xmlrpc_document(element.Parent.SubElements.CursorElement,val,member);
			}

			switch(element.Name)
			{
				case "member":
					if(member != null)
					{
						((csXmlRpcStruct)val).Add(member);
					}
				break;

				case "value":
					// Only a value directly under param becomes a parameter; values nested inside
					// struct members do not.
					if(val != null && element.Parent.Name == "param")
					{
						param = new csXmlRpcParam();

						param.Value = val;

						m_params.Add(param);
					}
				break;
			}
		}
	}
}
