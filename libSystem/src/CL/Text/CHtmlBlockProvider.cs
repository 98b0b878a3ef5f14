/*
 * Supplies one named block of a page. Each sText call asks the wrapped page provider for the full
 * text, parses it into a CHtmlTemplate and returns that template's block for the stored name.
 */
namespace CL.Text
{
    public class CHtmlBlockProvider : CTextProvider
    {
        CTextProvider m_oPageProvider = null;
        string m_sBlockName = string.Empty;

        public CHtmlBlockProvider()
        {
        }
        public CHtmlBlockProvider(CTextProvider a_oWholePageProvider, string a_sBlockName)
        {
            SetBlockParameters(a_oWholePageProvider, a_sBlockName);
        }

        public void SetBlockParameters(CTextProvider a_oWholePageProvider, string a_sBlockName)
        {
            m_oPageProvider = a_oWholePageProvider;
            m_sBlockName = a_sBlockName;
        }
        /// <summary>
        /// A page provider must be set first, and nothing is cached between calls.
        /// </summary>
        public override string sText()
        {
            CHtmlTemplate oTemplate = new CHtmlTemplate(m_oPageProvider.sText());
            string block = oTemplate.sGetBlockByName(m_sBlockName);
            return block;
        }
    }
}
