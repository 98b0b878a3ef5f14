/*
 * Pairs a name with a csXmlRpcValue and renders the pair as an XML-RPC struct member element.
 */
using System;

namespace libSystem
{
	/// <summary>
	/// Summary description for csXmlRpcStructMember.
	/// </summary>
	public class csXmlRpcStructMember
	{
		private string				m_name  = String.Empty;
		private csXmlRpcValue		m_value = null;

		public csXmlRpcStructMember()
		{
		}

		public csXmlRpcStructMember(string name, csXmlRpcValue val)
		{
			m_name  = name;
			m_value = val;
		}

		public string Name
		{
			get
			{
				return m_name;
			}

			set
			{
				m_name = value;
			}
		}

		public csXmlRpcValue Value
		{
			get
			{
				return m_value;
			}

			set
			{
				m_value = value;
			}
		}
 
		/// <summary>
		/// The value's own XML goes inside the member element. The parameterless constructor leaves
		/// the value null, so Value must be set before calling this.
		/// </summary>
		public string ToXml()
		{
			string xml = String.Empty;
			xml += "<member>";
			xml += "<name>" + m_name + "</name>";
			xml += m_value.ToXml();
			xml += "</member>";
			return xml;
		}

	}
}
