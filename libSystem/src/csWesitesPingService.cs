/*
 * Immutable pair of a ping service's name and endpoint URL, both fixed at construction.
 */
namespace libSystem
{
    public class csWesitesPingService
    {
        private string m_name = string.Empty;
        private string m_url = string.Empty;

        /// <summary>
        /// Values are stored exactly as given, with no checks, so a null argument replaces the
        /// empty default.
        /// </summary>
        public csWesitesPingService(string name, string url)
        {
            m_name = name;
            m_url = url;
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public string URL
        {
            get
            {
                return m_url;
            }
        }
    }
}
