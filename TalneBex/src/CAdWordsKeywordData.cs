/*
 * Holds bid and traffic ranges for one keyword (cost per click, ad position, clicks and cost per
 * day) wrapped around a CKeyword, plus a list of these kept sorted and keyed by the keyword's
 * sKeyword text. The list is filled one entry at a time through Add or all at once by assigning
 * oKeywordList, which clears it first. Lookups by position or text return null instead of throwing
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using libSystem.Utils.Keywords2;

namespace TalneBex
{
    public class CAdWordsKeyword
    {
        public CKeyword oKeyword;
        public double fMinCPC;
        public double fMaxCPC;
        public int iMinAdPosition;
        public int iMaxAdPosition;

        public int iMinClicksPerDay;
        public int iMaxClicksPerDay;
        public double fMinCostPerDay;
        public double fMaxCostPerDay;

        public CAdWordsKeyword() { }
        public CAdWordsKeyword(CKeyword a_oKeyword)
        {
            this.oKeyword = a_oKeyword;
        }
    }
    public class CAdWordsKeywordList
    {
        public void Add(CAdWordsKeyword a_oAdWordsKeyword)
        {
            // Needs a non-null oKeyword; a repeated keyword keeps the first entry, where
            // SortedList.Add alone would throw.
            if (m_oKeywords.ContainsKey(a_oAdWordsKeyword.oKeyword.sKeyword)) return;
            m_oKeywords.Add(a_oAdWordsKeyword.oKeyword.sKeyword, a_oAdWordsKeyword);
        }
        private SortedList<string, CAdWordsKeyword> m_oKeywords = new SortedList<string, CAdWordsKeyword>();
        public int Count { get { return m_oKeywords.Count; } }

        /// <summary>
        /// Write-only: assigning replaces the whole contents, so earlier Add calls are lost.
        /// </summary>
        public CKeywordList oKeywordList
        {
            set
            {
                string[] lasWords;
                m_oKeywords.Clear();
                foreach (string k in value.oKeywords.Keys)
                {
                    // Split(' ') keeps empty parts, so "a  b" with two spaces counts as three
                    // words.
                    lasWords = k.Split(' ');
                    if (lasWords.Length <= 10) /* adwords only accept 10 words sequence */ m_oKeywords.Add(k, new CAdWordsKeyword(value.oKeywords[k]));
                }
            }
        }
        public CAdWordsKeyword this[int index]
        {
            get
            {
                // The index follows the sorted key order, not insertion order.
                if (index < 0 || index >= m_oKeywords.Count) return null;
                return m_oKeywords[m_oKeywords.Keys[index]];
            }
        }
        public CAdWordsKeyword this[string a_sKeyword]
        {
            get
            {
                if (!m_oKeywords.ContainsKey(a_sKeyword)) return null;
                return m_oKeywords[a_sKeyword];
            }
        }
    }
}
