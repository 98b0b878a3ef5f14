/*
 * Plain holder for one XML node's type, name, depth and value, all kept in public fields.
 */
using System.Xml;

namespace libSystem
{
    public class csXmlNode
    {
        public XmlNodeType NodeType;
        public string Name;
        public int Depth;
        public string Value;

        public csXmlNode()
        {

        }
    }
}
