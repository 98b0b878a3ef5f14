/*
 * Holds a value string and an optional type name, and renders them as an XML value element.
 */
using System;
using libSystem;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace libSystem
{
	public class csXmlRpcSimpleValue : csXmlRpcValue
	{
		private string m_value = string.Empty;
		private string m_type = string.Empty;
		public csXmlRpcSimpleValue()
		{}
		public csXmlRpcSimpleValue(string val)
		{
			m_value = val;
		}
		public csXmlRpcSimpleValue(string val, string type)
		{
			m_value = val;
			m_type = type;
		}
		public string Value
		{
			get
			{return m_value;}
		}
		public string Type
		{
			get
			{return m_type;}
		}
		/// <summary>
		/// The type tag is added only when a type was given: ("42","int") gives
		/// &lt;value&gt;&lt;int&gt;42&lt;/int&gt;&lt;/value&gt;, and ("abc") gives
		/// &lt;value&gt;abc&lt;/value&gt;. The value is inserted as given.
		/// </summary>
		public override string ToXml()
		{
			string x = string.Empty;
			x += "<value>";
			{
				if(m_type != string.Empty)
					x += "<" + m_type + ">";
			}
			x += m_value;
			{
				if(m_type != string.Empty)
					x += "</" + m_type + ">";
			}
			x += "</value>";

			return x;
		}
	}
}
