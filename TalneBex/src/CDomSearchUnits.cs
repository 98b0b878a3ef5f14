using System.Collections.Generic;
using libSystem;
using mshtml;

namespace TalneBex
{
    /// <summary>
    /// The base constructor calls Parse, so a subclass's Parse runs before that subclass's own
    /// field initializers and constructor body. Parse must not depend on them.
    /// </summary>
    public abstract class CDomSearchUnits
    {
        protected List<CDomSearchUnit> m_oUnits = new List<CDomSearchUnit>();
        protected HTMLDocument m_oHtmlDocument = null;

        public CDomSearchUnits(HTMLDocument a_oHtml)
        {
            m_oHtmlDocument = a_oHtml;
            Parse();
        }

        public List<CDomSearchUnit> oUnits
        {
            get
            {
                return m_oUnits;
            }
        }

        protected abstract void Parse();
    }

    public class CYahooSearchUnits : CDomSearchUnits
    {
        public CYahooSearchUnits(HTMLDocument a_oHtml)
            :base(a_oHtml)
        {
        }

        /// <summary>
        /// Walks every element in the document, in document order.
        /// </summary>
        protected override void Parse()
        {
            IHTMLElementCollection oAll = ((DispHTMLDocument)m_oHtmlDocument).all;
            int iArrayIndex = 0;
 
            for (int i = 0; i < oAll.length; i++)
            {
                IHTMLElement oElement = (IHTMLElement)oAll.item(i, i);

                // Both spellings are checked because MSHTML may report tag names in either case.
                if (oElement.tagName == "div" || oElement.tagName == "DIV")
                {
                    IHTMLElement oDiv = oElement;
                    // Only an exact class of "res" counts; a div with more than one class is
                    // skipped.
                    if (oDiv.className == "res")
                    {
                        // Ids are numbered from 1 in the order the entries appear on the page.
                        iArrayIndex++;
                        CYahooSearchUnit oSearchUnit = new CYahooSearchUnit(oDiv, iArrayIndex);
                        m_oUnits.Add(oSearchUnit);
                    }
                }
            }
        }
    }
}
