/*
 * Holds a keyword with its search count and competition figure, and normalizes the keyword text on
 * every assignment. CheckCompetition fetches the competition value and then reports the keyword
 * through the callback, which must be set before that call.
 */
using libSystem.Utils.Keywords;
namespace libSystem.Utils.Keywords2 
{
    public class CKeyword
    {
        private string m_sKeyword = string.Empty;
        private int m_iSearches = 0;
        private long m_iCompetition = 0;
        private DelegatePopularity m_DelegatePopularity = null;

        public CKeyword()
        {
        }

        public CKeyword(string a_sKeyword)
        {
            // Assigning through the property applies the same normalization as any later
            // assignment.
            sKeyword = a_sKeyword;
        }

        /// <summary>
        /// Checks the competition for the keyword.
        /// </summary>
        public void CheckCompetition()
        {
            long iCompetit = 0;

            // Up to 10 attempts are made, stopping at the first result above zero; if none comes,
            // competition is stored as 0.
            for(int i = 0; i < 10; i++)
            {
                iCompetit = CWebServices.iGetGooglePhraseCompetition(sKeyword);
                if (iCompetit > 0)
                    break;
            }
            
            if (iCompetit < 1)
                iCompetition = 0;
            else
                iCompetition = iCompetit;

            m_DelegatePopularity(this);
        }

        #region Accessors

        public string sKeyword
        {
            get { return m_sKeyword; }
            set 
            {
                // Each pass of the loop below halves runs of spaces, so three spaces become two
                // and then one: "a   b" ends as "a b".
                m_sKeyword = csText.sRemoveNonCharsAndDigits(value);

                // collapse the double spaces
                while (m_sKeyword.IndexOf("  ") >= 0)
                    m_sKeyword = m_sKeyword.Replace("  ", " ");
            }
        }

        public int iSearches
        {
            get { return m_iSearches; }
            set { m_iSearches = value; }
        }

        public long iCompetition
        {
            get { return m_iCompetition; }
            set { m_iCompetition = value; }
        }

        public DelegatePopularity Callback
        {
            set { m_DelegatePopularity = value; }
        }

        #endregion

    }
}
