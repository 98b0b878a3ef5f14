using libSystem;
using mshtml;

namespace TalneBex
{
    /// <summary>
    /// Wraps a results page. Subclasses fill in oSearchUnits; on this base it stays null.
    /// </summary>
    public class CDomSearchResults
    {
        protected CDomSearchUnits m_oSearchUnits = null;
        protected HTMLDocument m_oHtmlDocument = null;

        public CDomSearchResults(HTMLDocument a_oHtml)
        {
            m_oHtmlDocument = a_oHtml;
        }

        public HTMLDocument oHtmlDocument
        {
            get
            {
                return m_oHtmlDocument;
            }
        }
      
        public CDomSearchUnits oSearchUnits
        {
            get
            {
                return m_oSearchUnits;
            }
        }
    }

    public class CYahooSearchResults : CDomSearchResults
    {
        public CYahooSearchResults(HTMLDocument a_oHtml)
            : base(a_oHtml)
        {
            // Parsing the result entries happens inside this constructor.
            m_oSearchUnits = new CYahooSearchUnits(m_oHtmlDocument);
        }
    }
}
