/*
 * Splits HTML text into named blocks marked by BLOCK_START and BLOCK_END comments and keeps each
 * block's inner text in a map sorted by name. Loading from a file or text discards earlier blocks.
 * Replace then edits every stored block, and blocks are fetched by name.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class CHtmlTemplate
{
    //------------------------------ variables ------------------------------
    StringBuilder m_sbHtmlContent = new StringBuilder();
    SortedList<string, string> m_olBlocks = new SortedList<string, string>();

    //------------------------------ methods ------------------------------

    public CHtmlTemplate()
    {

    }
    public CHtmlTemplate(string a_sHtmlContent)
    {
        LoadFromText(a_sHtmlContent);
    }

    /// <summary>
    /// Only the stored blocks are changed, not the full loaded text. Updating an existing key keeps
    /// SortedList order, so the index loop visits each block once.
    /// </summary>
    public void Replace(string find, string replace)
    {
        for (int i = 0; i < m_olBlocks.Count; i++)
        {
            String blockName = m_olBlocks.Keys[i];
            StringBuilder blockContent = new StringBuilder();
            blockContent.Append(m_olBlocks[blockName]);
            blockContent = blockContent.Replace(find, replace);
            m_olBlocks[blockName] = blockContent.ToString();
        }
    }

    public string sGetBlockByName(string a_sBlockName)
    {
        if (m_olBlocks.ContainsKey(a_sBlockName))
            return m_olBlocks[a_sBlockName];
        // A missing name returns null rather than throwing.
        return null;
    }

    public void LoadFromFile(string a_sFileName)
    {
        System.IO.StreamReader l_oStreamReader = new System.IO.StreamReader(a_sFileName);
        string l_sText = l_oStreamReader.ReadToEnd();
        l_oStreamReader.Close();
        LoadFromText(l_sText);
    }

    public void LoadFromText(string a_sHtmlContent)
    {
        m_sbHtmlContent = new StringBuilder();
        m_olBlocks.Clear();
        m_sbHtmlContent.Append(a_sHtmlContent);
        PopulateHtmlBlocks();
    }

    private void PopulateHtmlBlocks()
    {
        // BlockName appears twice, so its captures hold the start and end names. Names cannot
        // contain a colon. The lazy content group with Singleline spans lines and stops at the
        // first end marker. Example: "<!--::BLOCK_START-row::-->x<!--::BLOCK_END-row::-->" stores
        // "row" → "x".
        string l_sPattern = @"<!--::BLOCK_START-(?<BlockName>[^:]*)::-->(?<BlockContent>.*?)<!--::BLOCK_END-(?<BlockName>[^:]*)::-->";
        Regex l_oRegex = new Regex(l_sPattern, RegexOptions.Compiled | RegexOptions.Singleline);
        foreach (Match l_oMatch in l_oRegex.Matches(m_sbHtmlContent.ToString()))
        {
            // Throws when the start and end names differ, which includes an inner block's end
            // closing an outer block.
            if (l_oMatch.Groups["BlockName"].Captures.Count != 2 || l_oMatch.Groups["BlockName"].Captures[0].Value != l_oMatch.Groups["BlockName"].Captures[1].Value)
                throw new Exception("Blocks Mismatch!");
            m_olBlocks.Add(l_oMatch.Groups["BlockName"].Value, l_oMatch.Groups["BlockContent"].Value);     // throws System.ArgumentException if a block with the same name already exists
        }
    }

} //CHtmlTemplate
