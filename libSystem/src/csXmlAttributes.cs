/*
 * Stores csXmlAttribute objects in a SortedList keyed by name, with access by position in name
 * order or by name.
 */
using System;
using System.Collections;

namespace libSystem
{
    public class csXmlAttributes
    {
        SortedList m_attributes = new SortedList ();

        public csXmlAttributes()
        {}

        public void Add(csXmlAttribute xa)
        {
            // SortedList.Add throws if the name is already present.
            m_attributes.Add(xa.Name, xa);
        }
        public void Add(string name, string val)
        {
            csXmlAttribute xa = new csXmlAttribute(name, val);
            m_attributes.Add(xa.Name, xa);
        }

        public int Count
        {
            get { return m_attributes.Count; }
        }

        public csXmlAttribute this[int index]
        {
            // A position outside the list returns null instead of throwing.
            get { return ((index >= 0) && (index < Count)) ? (csXmlAttribute)m_attributes.GetByIndex(index) : null; }
        }

        public csXmlAttribute this[string name]
        {
            get 
            {
                try
                {
                    // A missing name returns null, because SortedList does not throw for it. The
                    // catch handles cases such as a null name, which SortedList does reject: the
                    // exception is passed to CExceptionsDrain and an empty attribute is returned.
                    return (csXmlAttribute)m_attributes[name];
                }
                catch (Exception ex)
                {
                    CExceptionsDrain.OnException(ex);
                    return new csXmlAttribute();
                }
            }
        }
    }
}
