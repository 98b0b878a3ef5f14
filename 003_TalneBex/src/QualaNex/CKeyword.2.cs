using Microsoft.Win32;
using mshtml;
using System.Windows.Forms;


namespace QualaNex
{
	/// <summary>
	/// Keyword entry with its order and search count. Values can only be set by subclasses through
	/// the protected setters.
	/// </summary>
	public class CKeyword
	{
		public int iOrder
		{
			get { return m_iOrder; }
		}

		protected void SetOrder(int a_iOrder)
		{
			m_iOrder = a_iOrder;
		}

		public string sKeyword
		{
			get { return m_sKeyword; }
		}

		protected void SetKeyword(string a_sKeyword)
		{
			m_sKeyword = a_sKeyword;
		}

		public int iSearches
		{
			get { return m_iSearches; }
		}

		protected void SetSearches(int a_iSearches)
		{
			m_iSearches = a_iSearches;
		}

		private int m_iOrder = 0;
		private string m_sKeyword = string.Empty;
		private int m_iSearches = 0;
	}
}
