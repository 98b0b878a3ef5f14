/*
 * Collects keywords keyed and sorted by their text, together with a root keyword name and a
 * running total of the keywords' search counts. Duplicates are ignored, so each keyword counts
 * toward the total only once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace libSystem.Utils.Keywords2
{
    public class CKeywordList
    {
        SortedList<string, CKeyword> m_oKeywords = new SortedList<string, CKeyword>();
        string m_sRootKeyword = string.Empty;

        int m_iTotalSearches = 0;

        public CKeywordList(string a_sRootKeyword)
        {
            m_sRootKeyword = a_sRootKeyword;
        }

        public string sRootKeyword
        {
            get { return m_sRootKeyword; }
            set { m_sRootKeyword = value; }
        }

        public void Add(CKeyword a_oKeyword)
        {
            if (m_oKeywords.ContainsKey(a_oKeyword.sKeyword))
                return;

            // The total only ever grows here; removing entries through oKeywords does not lower
            // it.
            m_iTotalSearches += a_oKeyword.iSearches;
            m_oKeywords.Add(a_oKeyword.sKeyword, a_oKeyword);
        }

        public SortedList<string, CKeyword> oKeywords
        {
            get { return m_oKeywords; }
        }

        public int iTotalSearches
        {
            get { return m_iTotalSearches; }
        }
        
        public string sCsvKeywords
        {
            get
            {
                if (m_oKeywords.Count == 0)
                    return string.Empty;

                StringBuilder oKeys = new StringBuilder();
                // Keywords come out in the list's sorted key order, so b and a give "a,b"; the
                // first is written without a comma.
                oKeys.Append(m_oKeywords[m_oKeywords.Keys[0]].sKeyword);

                for (int i = 1; i < m_oKeywords.Keys.Count; i++)
                    oKeys.Append(',' + m_oKeywords[m_oKeywords.Keys[i]].sKeyword);

                return oKeys.ToString();
            }
        }
    }
}
