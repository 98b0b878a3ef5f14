/*
 * Loads an HTML template and pulls out named blocks that sit between start and end comment tags,
 * then returns a block's content by name. The text is split into blocks lazily, on the first
 * indexer read, and the result is cached. sBodyTitle replaces a placeholder in the raw text, so it
 * only reaches the blocks if it is set before that first read.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace libSystem
{
	public class CHtmlBuilder
	{
		public CHtmlBuilder()
		{
		}


		public void		LoadFile(string a_sHtmlFilePath)
		{
			m_sHtml		= csFile.sOpenText(a_sHtmlFilePath);
		}



		#region Indexers and special properties
		public string sBodyTitle
		{
			set { m_sHtml = m_sHtml.Replace("~~BODY-TITLE~~", value); }
		}

		public string this[string a_sBlockName]
		{
			get
			{
				if (!m_bParsed)		// parse only once
				{
					Parse();
					m_bParsed = true;
				}

				// An unknown name makes the lookup return null, so ToString throws. The exception
				// is passed to the drain and an empty string is returned.
				try { return m_oHtmlBlocks[a_sBlockName].ToString(); }
				catch (System.Exception e) { CExceptionsDrain.OnException(e); return string.Empty; }
			}
		}
		#endregion


		#region Private methods
		private void	Parse()
		{
			int iNextBlock = 0;

			while (iNextBlock >= 0)
			{
				iNextBlock = iAddNextBlock(m_sHtml, iNextBlock);
			}
		}


		/// <summary>
		/// Returns the position to continue from, or -1 once no complete block remains. For
		/// "&lt;!--HTML_BLOCK_START-head--&gt;x&lt;!--HTML_BLOCK_END--&gt;" the name is "head" and
		/// the content is "x".
		/// </summary>
		private int		iAddNextBlock(string a_sHtml, int a_iStartFromChar)
		{
			int iBlockStart = a_sHtml.IndexOf("<!--HTML_BLOCK_START-", a_iStartFromChar);
			if (iBlockStart < 0) return -1;

			int iEndOfStartTag = a_sHtml.IndexOf("-->", iBlockStart);
			if (iEndOfStartTag < 0) return -1;

			string sTagName = a_sHtml.Substring(iBlockStart + HTML_BLOCK_START.Length,
												iEndOfStartTag - (iBlockStart + HTML_BLOCK_START.Length));

			int iBlockEnd = a_sHtml.IndexOf("<!--HTML_BLOCK_END", iEndOfStartTag);
			if (iBlockEnd < 0) return -1;

			string sBlockContent = a_sHtml.Substring(iEndOfStartTag + HTML_BLOCK_TAG_END.Length,
													iBlockEnd - (iEndOfStartTag + HTML_BLOCK_TAG_END.Length));

			// A repeated block name makes SortedList.Add throw.
			m_oHtmlBlocks.Add(sTagName, sBlockContent);

			return iBlockEnd + 1;
		}
		#endregion


		#region Private fields
		private const string	HTML_BLOCK_START	= "<!--HTML_BLOCK_START-";
		private const string	HTML_BLOCK_TAG_END	= "-->";

		private string		m_sHtml				= string.Empty;

		private SortedList	m_oHtmlBlocks		= new SortedList();
		private bool		m_bParsed			= false;
		#endregion
	}
}
