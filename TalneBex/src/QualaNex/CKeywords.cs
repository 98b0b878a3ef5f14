/*
 * Holds a keyword result set with a root keyword and a total search count. The setters are
 * protected, so only derived types fill them in. The list is exposed directly for callers to add
 * to, and it can also be joined into one comma-separated string.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using mshtml;
using System.Windows.Forms;
using libSystem;

namespace QualaNex
{
	public class CKeywords
	{
		private int m_iTotalSearches = 0;
		public int iTotalSearches
		{
			get { return m_iTotalSearches; }
		}

		protected void SetTotalSearches(int a_iTotalSearches)
		{
			m_iTotalSearches = a_iTotalSearches;
		}

		private string m_sRootKeyword = string.Empty;
		public string sRootKeyword
		{
			get { return m_sRootKeyword; }
		}

		protected void SetRootKeyword(string a_sRootKeyword)
		{
			m_sRootKeyword = a_sRootKeyword;
		}

		private List<CKeyword> m_oKeywords = new List<CKeyword>();
		public List<CKeyword> oKeywords
		{
			get { return m_oKeywords; }
		}

		public string sCsvKeywords
		{
			get
			{
				// An empty list gives an empty string rather than a lone separator.
				if (m_oKeywords.Count == 0)								return string.Empty;

				StringBuilder sb		= new StringBuilder();
				// The first keyword has no leading comma and each later one gets one, so
				// ["a","b","c"] becomes "a,b,c". Keywords are not quoted or escaped.
				sb.Append(m_oKeywords[0].sKeyword);

				for (int i = 1; i < m_oKeywords.Count; i++)
				{
					sb.Append(',' + m_oKeywords[i].sKeyword);
				}

				return sb.ToString();
			}
		}
	}
}
