/*
 * Declares csXmlRpc with an empty private string field m_method and a default constructor.
 */
using libSystem;
using System.Xml.XPath;
using System.Xml.Serialization;
using libSystem.Utils;

namespace libSystem
{
    public class csXmlRpc
    {
        private string m_method = string.Empty;


        public csXmlRpc()
        {
        }
    }
}
