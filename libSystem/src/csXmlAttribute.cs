/*
 * Holds a name/value pair whose setters trim and lower-case every assignment, so " HREF " is
 * stored as "href". Assigning null throws from Trim.
 */
using System;

namespace libSystem
{
    public class csXmlAttribute
    {
        private string m_name = "";
        private string m_value = "";

        public csXmlAttribute() { }

        public csXmlAttribute(String name, String val)
        {
            this.Name = name;
            this.Value = val;
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value.Trim().ToLower(); }
        }

        public string Value
        {
            get { return m_value; }
            set { m_value = value.Trim().ToLower(); }
        }
    }
}
