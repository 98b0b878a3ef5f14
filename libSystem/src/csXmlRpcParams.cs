/*
 * Holds an ordered list of csXmlRpcParam values and serializes it as an XML-RPC params element,
 * with each param's own XML inside in insertion order.
 */
using System.Collections;

namespace libSystem
{
	public class csXmlRpcParams
	{
		private ArrayList m_params = new ArrayList();

		public void Add(csXmlRpcParam param)
		{
			m_params.Add(param);
		}

		public void Clear()
		{
			m_params.Clear();
		}

		public int Count
		{
			get
			{
				return m_params.Count;
			}
		}

		public csXmlRpcParam this[int index]
		{
			get
			{
				return (csXmlRpcParam)m_params[index];
			}
		}

		/// <summary>
		/// For example, an empty list gives "&lt;params&gt;&lt;/params&gt;", and two params give
		/// "&lt;params&gt;" plus each param's XML in turn, then "&lt;/params&gt;".
		/// </summary>
		public string ToXml()
		{
			string markup = string.Empty;

			markup += "<params>";
            
			for (int i = 0; i < m_params.Count; i++)
				markup += ((csXmlRpcParam)m_params[i]).ToXml();

			markup += "</params>";

			return markup;
		}
	}
}
