/*
 * Sends an XML-RPC weblogUpdates.ping carrying a site title and URL to a ping server. The outcome
 * is kept in Success and Message until the next Ping call.
 */
using System;

namespace libSystem
{
    public class csWesitesPing
    {
        /// <summary>
        /// True before any ping, so a fresh instance reports success.
        /// </summary>
        private bool m_success = true;
        private string m_message = string.Empty;

        public csWesitesPing()
        {
        }

        public bool Success
        {
            get
            {
                return m_success;
            }
        }

        public string Message
        {
            get
            {
                return m_message;
            }
        }

        public void Ping(string ping_server_url, string site_title, string site_url)
        {
            csXmlRpcParams parameters = new csXmlRpcParams();

            csXmlRpcParam param = null;
            csXmlRpcValue value = null;

            param = new csXmlRpcParam();
            value = new csXmlRpcSimpleValue(site_title);
            param.Value = value;
            parameters.Add(param);

            param = new csXmlRpcParam();
            value = new csXmlRpcSimpleValue(site_url);
            param.Value = value;
            parameters.Add(param);

            csXmlRpcMethod method = new csXmlRpcMethod("weblogUpdates.ping", parameters);

            // Called outside the try, so any exception from the proxy reaches the caller and
            // leaves the previous outcome in place.
            csXmlRpcParams ret_value = csXmlRpcProxy.Execute(ping_server_url, method);

            csXmlRpcSimpleValue simple_value = null;

            try
            {
                csXmlRpcStruct val = (csXmlRpcStruct)ret_value[0].Value;
                simple_value = (csXmlRpcSimpleValue)val["flerror"].Value;

                // A flerror of 0 means success; any other number means failure.
                int flError = System.Convert.ToInt32(simple_value.Value);

                if (flError == 0)
                    m_success = true;
                else
                    m_success = false;

                simple_value = (csXmlRpcSimpleValue)val["message"].Value;

                m_message = simple_value.Value;
            }
            catch(Exception e)
            {
                // A reply that is not a struct, or that lacks flerror or message, is reported and
                // recorded as a failure with the message "NO XML".
                CExceptionsDrain.OnException(e);
                m_success = false;
                m_message = "NO XML";
            }
        }
    }
}
