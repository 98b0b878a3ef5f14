namespace TalneBex
{
    /// <summary>
    /// Pairs a QUERY_FLAGS value with the string that goes with it. Both are fixed at construction.
    /// </summary>
    public class CToolbarQueryFlag
    {
        private QUERY_FLAGS m_eFlag = QUERY_FLAGS.NOTHING;
        private string m_sValue = null;

        public CToolbarQueryFlag(QUERY_FLAGS a_eFlag, string a_sValue)
        {
            m_eFlag = a_eFlag;
            m_sValue = a_sValue;
        }

        public QUERY_FLAGS eFlag
        {
            get
            {
                return m_eFlag;
            }
        }

        public string sValue
        {
            get
            {
                return m_sValue;
            }
        }
    }
}
