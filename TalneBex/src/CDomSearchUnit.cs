using System;
using System.Collections.Generic;
using mshtml;
using libSystem;

namespace TalneBex
{
    /// <summary>
    /// The constructor calls Parse, which must set m_oTitle and m_oTargetUrl before the subclass
    /// constructor body runs.
    /// </summary>
    public abstract class CDomSearchUnit
    {
        protected int m_iId = 0;

        protected IHTMLElement m_oElement = null;
        protected IHTMLElement m_oTitle = null;
        protected CUri m_oTargetUrl = null;

        /// <summary>
        /// Static, so updates are serialized across all search units, not just within one.
        /// </summary>
        private static object m_oLockSearchUnitsEPTUpdate = new object();

        protected CSearchUnitEPT m_oSearchUnitEPT = null;

        public CDomSearchUnit(IHTMLElement a_oElement, int a_iId)
        {
            m_oElement = a_oElement;
            m_iId = a_iId;
            Parse();
        }

        public IHTMLElement oElement
        {
            get
            {
                return m_oElement;
            }
        }

        public int iId
        {
            get
            {
                return m_iId;
            }
        }

        public IHTMLElement oTitle
        {
            get
            {
                return m_oTitle;
            }
        }

        public CSearchUnitEPT oSearchUnitEPT
        {
            get
            {
                return m_oSearchUnitEPT;
            }
        }

        public CUri oTargetUrl
        {
            get
            {
                return m_oTargetUrl;
            }
        }

        protected abstract void Parse();

        /// <summary>
        /// Swaps the previously inserted markup block for a new one inside the title. The block is
        /// found by its BEGIN and END comment markers, and those markers must stay in the inserted
        /// HTML so the next update can find them.
        /// </summary>
        public void UpdateEPT(CSearchUnitEPT a_oSearchUnitEPT)
        {
            // The logged id comes from the argument, but the HTML that gets inserted comes from
            // the m_oSearchUnitEPT field.
            CExceptionsDrain.NonExceptionLog("UpdateEPT() ID=" + a_oSearchUnitEPT.iId.ToString());

            lock (m_oLockSearchUnitsEPTUpdate)
            {
                try
                {
                    string sHtml = string.Empty;

                    if (m_oTitle.innerHTML.IndexOf("<!--EPT::SEARCHUNIT_BEGIN-->") >= 0)
                    {

                        int iStart = m_oTitle.innerHTML.IndexOf("<!--EPT::SEARCHUNIT_BEGIN-->");
                        int iEnd = m_oTitle.innerHTML.IndexOf("<!--EPT::SEARCHUNIT_END-->") + "<!--EPT::SEARCHUNIT_END-->".Length;

                        // Example: if BEGIN is at 10 and END, which is 26 characters long, is at
                        // 40, then characters 10 to 65 are removed.
                        sHtml = m_oTitle.innerHTML.Remove(iStart, iEnd - iStart);
                    }
                    else
                    {
                        sHtml = m_oTitle.innerHTML;
                    }

                    m_oTitle.innerHTML = sHtml + m_oSearchUnitEPT.sHtml;

                }
                catch (Exception oException)
                {
                    CExceptionsDrain.OnException(oException);
                }
            }
        }
    }
}
