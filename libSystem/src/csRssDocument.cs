/*
 * Loads an XML document and walks its element tree once, in the constructor. The walk records the
 * rss version attribute and turns each item element into a csRssItem built from its title, link,
 * pubDate (in either case) and description children. It is recursive: each element visits its
 * first child, then advances its parent's child cursor and visits the next sibling. It therefore
 * depends on every cursor starting at 0 and leaves the cursors at their ends. csXmlElements is the
 * child list that carries this cursor.
 */
using System.Collections;

namespace libSystem
{
    public class csRssDocument : csXmlDocument
    {
        private string m_rss_version = "";
        private csXmlElement m_channel = null;
        private csXmlElement m_image = null;
        private csRssItems m_items = new csRssItems();

        public csRssDocument(string rss_uri)
            : base(rss_uri)
        {
            populate_rss_document(this.Document);
        }

        public string Version
        {
            get
            {
                return m_rss_version;
            }
        }

        public csXmlElement Channel
        {
            get
            {
                return this.m_channel;
            }
        }

        public csXmlElement Image
        {
            get
            {
                return this.m_image;
            }
        }

        public csRssItems Items
        {
            get
            {
                return this.m_items;
            }
        }

        private void populate_rss_document(csXmlElement element)
        {
            switch (element.Name)
            {
                case "rss":
                    m_rss_version = element.Attributes["version"].Value;
                    break;
                case "item":
                    {
                        csRssItem item = new csRssItem();
                        // Children with other names are ignored, and a repeated child overwrites
                        // the earlier value.
                        for (int i = 0; i < element.SubElements.Count; i++)
                        {
                            switch (element.SubElements[i].Name)
                            {
                                case "title":
                                    item.Title = element.SubElements[i].Text;
                                    break;
                                case "link":
                                    item.Link = element.SubElements[i].Text;
                                    break;
                                case "pubdate":
                                case "pubDate":
                                    item.PubDate = element.SubElements[i].Text;
                                    break;
                                case "description":
                                    item.Description = element.SubElements[i].Text;
                                    break;
                            }
                        }
                        this.m_items.Add(item);
                    }
                    break;
            }
            // populate the first encountered descendent
            if (element.HasSubElements)
                populate_rss_document(element.SubElements[0]);
            // The sibling step runs only after the element's whole subtree is done, so elements
            // are visited in document order: an element, then its descendants, then its next
            // sibling.
            if (element.HasParent)
            {
                element.Parent.SubElements.CursorNext();
                if (false == element.Parent.SubElements.CursorAtEnd)
                    populate_rss_document(element.Parent.SubElements.CursorElement);
            }
        }

    }

    public class csXmlElements
    {
        private System.Collections.ArrayList m_elements = new System.Collections.ArrayList();
        /// <summary>
        /// Starts at 0, which the RSS walk relies on when it visits a first child and then advances
        /// from there.
        /// </summary>
        private int m_cursor = 0;

        public csXmlElements() { }

        public void Add(csXmlElement xe)
        {
            m_elements.Add(xe);
        }

        public void CursorFirst()
        {
            m_cursor = 0;
        }

        public void CursorNext()
        {
            // Stops at Count, so CursorAtEnd stays true after repeated calls.
            if (m_cursor < m_elements.Count)
                m_cursor += 1;
        }

        public bool CursorAtEnd
        {
            get
            {
                if (m_cursor == m_elements.Count)
                    return true;
                else
                    return false;
            }
        }

        public csXmlElement CursorElement
        {
            get
            {
                // Unlike the indexer, reading at the end throws from the ArrayList instead of
                // returning null.
                return (csXmlElement)m_elements[m_cursor];
            }
        }

        public csXmlElement this[int index]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing.
                if (index >= 0 && index < this.Count)
                    return (csXmlElement)m_elements[index];
                else
                    return null;
            }
        }

        public void Clear()
        {
            m_elements.Clear();
        }

        public int Count
        {
            get
            {
                return m_elements.Count;
            }
        }
    }

}
