/*
 * A fixed catalogue of ping services, created in the constructor and looked up either by position
 * or by name.
 */
using System.Collections.Generic;
using libSystem;

namespace libSystem
{
    public class csWesitesPingServices
    {
        /// <summary>
        /// SortedList keeps its entries ordered by key rather than by insertion, so the integer
        /// indexer follows alphabetical key order.
        /// </summary>
        private System.Collections.SortedList m_ping_urls = new System.Collections.SortedList();

        /// <summary>
        /// This is where we want to statically program up some wesites ping services...
        /// </summary>
        public csWesitesPingServices()
        {
            populate_ping_urls();
        }

        public int Count
        {
            get
            {
                return m_ping_urls.Count;
            }
        }

        public csWesitesPingService this[int index]
        {
            get
            {
                // Index 0 is the alphabetically first key, not the first entry added; an index
                // outside 0 to Count-1 throws ArgumentOutOfRangeException.
                return ((csWesitesPingService)m_ping_urls.GetByIndex(index));
            }
        }

        public csWesitesPingService this[string name]
        {
            get
            {
                // An unknown name returns null instead of throwing, so callers must check the
                // result.
                return ((csWesitesPingService)m_ping_urls[name]);
            }
        }

        /// <summary>
        /// Keys must be unique, because adding a name that is already present makes SortedList.Add
        /// throw and the constructor fail. Each key equals the service's own Name, so the name
        /// indexer and Name always agree.
        /// </summary>
        private void populate_ping_urls()
        {
            m_ping_urls.Add("technorati.com", new csWesitesPingService("technorati.com", "http://rpc.technorati.com/rpc/ping"));
            m_ping_urls.Add("yahoo.com", new csWesitesPingService("yahoo.com", "http://api.my.yahoo.com/RPC2"));
            m_ping_urls.Add("blo.gs", new csWesitesPingService("blo.gs", "http://ping.blo.gs"));
            m_ping_urls.Add("weblogs.com", new csWesitesPingService("weblogs.com", "http://rpc.wesites.com/RPC2"));
            m_ping_urls.Add("pubsub.com", new csWesitesPingService("pubsub.com", "http://xping.pubsub.com/ping"));
            m_ping_urls.Add("pingomatic.com", new csWesitesPingService("pingomatic.com", "http://rpc.pingomatic.com"));
            m_ping_urls.Add("feedburner.com", new csWesitesPingService("feedburner.com", "http://ping.feedburner.com"));
            m_ping_urls.Add("feedster.com", new csWesitesPingService("feedster.com", "http://ping.feedburner.com"));
            m_ping_urls.Add("sitedigger.com", new csWesitesPingService("sitedigger.com", "http://www.sitedigger.com/RPC2"));
            m_ping_urls.Add("moveover.com", new csWesitesPingService("moveover.com", "http://api.moreover.com/ping"));
            m_ping_urls.Add("syndic8.com", new csWesitesPingService("syndic8.com", "http://ping.syndic8.com/xmlrpc.php"));
        }
    }
}
