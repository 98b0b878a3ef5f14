/*
 * Maps root words to arrays of synonyms. The default constructor loads them from an embedded
 * resource; the other constructor and AppendDictionary load them from a file path. Every source
 * goes through PopulateDictionary, which reads comma-separated lines and merges a repeated word
 * into its existing entry. oDictionary exposes the live dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

namespace libSystem
{
    public class CThesaurus
    {
        //Key - root word
        //Values - synonims
        Dictionary<string, string[]> m_oDictionary = new Dictionary<string, string[]>();

        public CThesaurus()
        {
            LoadEmbededFile();
        }
        public CThesaurus(string a_sDbFile)
        {
            StreamReader file = new StreamReader(a_sDbFile);
            PopulateDictionary(file);
        }

        public void AppendDictionary(string a_sDbFile)
        {
            StreamReader file = new StreamReader(a_sDbFile);
            PopulateDictionary(file);
        }

        public string sGenerateSynonimText(string a_sText, int a_iReplacementPercent)
        {
            string sResult = a_sText;
            return sResult;
        }
        public Dictionary<string, string[]> oDictionary
        {
            get { return m_oDictionary; }
        }

        #region For internal use
        private void PopulateDictionary(StreamReader a_oReader)
        {
            string s = null;
            while ((s = a_oReader.ReadLine()) != null)
            {
                // Only the first two comma fields are used, with quotes stripped. Field 0 becomes
                // the word, and field 1 is split on '|' with empty pieces dropped. A line without
                // a comma is skipped.
                string[] synonims = s.Split(new char[] { ',' });
                if (synonims.Length < 2)//wrong file format
                    continue;
                string sWord = synonims[0].Replace("\"", string.Empty);
                string[] synonisms = synonims[1].Replace("\"", string.Empty).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // A repeated word keeps its old synonyms in order and adds each new one once,
                // trimmed and non-empty. For example, existing "big" → [large, huge] plus the line
                // big,huge| vast gives [large, huge, vast]. A word seen for the first time is
                // stored untrimmed.
                if (m_oDictionary.ContainsKey(sWord))
                {
                    string[] aaOldSynonims = m_oDictionary[sWord];
                    List<string> aOldSynonims = new List<string>(aaOldSynonims);
                    foreach (string sNewSynonim in synonisms)
                    {
                        string sTrimmed = sNewSynonim.Trim();
                        if (sTrimmed == string.Empty)
                            continue;
                        if (!aOldSynonims.Contains(sTrimmed))
                            aOldSynonims.Add(sTrimmed);
                    }
                    m_oDictionary[sWord] = aOldSynonims.ToArray();
                }
                else
                    m_oDictionary.Add(sWord, synonisms);
            }
            a_oReader.Close();
        }
        private void LoadEmbededFile()
        {
            Assembly _assembly;
            StreamReader _textStreamReader;
            _assembly = Assembly.GetExecutingAssembly();
            // The resource must be embedded under exactly this name, because a missing resource
            // yields a null stream.
            System.IO.Stream oStream = _assembly.GetManifestResourceStream("libSystem.Thesaurus.AlphaWords.txt");
            _textStreamReader = new StreamReader(oStream);
            PopulateDictionary(_textStreamReader);
        }
        private void LoadFile()
        {
        }
        #endregion
    }
}
