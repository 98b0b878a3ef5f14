/*
 * Posts a blog entry to Typepad through its Atom API. PostEntry strips HTML from the inputs,
 * builds an Atom entry, finds the blog's post URI by reading the account's weblog feed with
 * PostURI, and sends the entry with ExecutePost. Both HTTP calls authenticate with a newly built
 * WSSE UsernameToken header. Any failure in the HTTP or hashing helpers is passed to
 * CExceptionsDrain and then rethrown to the caller.
 */
using System;
using System.Text;
using System.Net;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

namespace libSystem
{
    public class csTypepadAtomApi
    {
        public csTypepadAtomApi()
	    {
	    }

        public static string PostEntry(string blogurl, string username, string password, string title, string category, string content, string readmore)
        {
            StringBuilder sbEntry = new StringBuilder();
            title = csText.RemoveAllHtmlTags(title);
            category = csText.RemoveAllHtmlTags(category);
            content = csText.RemoveAllHtmlTags(content);
            // The read-more link is added after tag stripping so that it survives, and before
            // FixHtmlSpecialChars, which then handles the whole content.
            content = content + "<br/><br/><a href=\"" + readmore + "\">Read more</a>";
            content = csText.FixHtmlSpecialChars(content);

            sbEntry.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sbEntry.Append("<entry xmlns=\"http://purl.org/atom/ns#\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">");
            // Title and category are XML-escaped (<, >, &, quotes and apostrophes); the content
            // goes into the XHTML div without that escaping.
            sbEntry.Append("<title>" + System.Security.SecurityElement.Escape(title) + "</title>");
            // An empty category leaves out the dc:subject element.
            if (category != string.Empty)
                sbEntry.Append("<dc:subject>" + System.Security.SecurityElement.Escape(category) + "</dc:subject>");
            sbEntry.Append("<content type=\"application/xhtml+xml\" mode=\"xml\"><div xmlns=\"http://www.w3.org/1999/xhtml\">" + content + "</div></content>");
            sbEntry.Append("</entry>");
            // The entry goes to the post URI of the blog that matches blogurl, and the response
            // body is returned as text.
            return ExecutePost(PostURI(blogurl, username, password), username, password, sbEntry.ToString());
        }

        public static string PostURI(string blogurl, string username, string password)
        {
            string feed = ExecuteGet("http://www.typepad.com/t/atom/weblog", username, password);
            feed = feed.Replace("\n", "");
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the feed are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(feed);
            XmlNodeList linksList = xmlDoc.GetElementsByTagName("link");

            string postURI = string.Empty;
            // Each blog's service.post link comes before its alternate link, so the post URI is
            // the one read before the alternate link of blogurl. If no blog has that URL, the
            // result is an empty string.
            foreach (XmlNode nodeChild in linksList)
            {
                // blogurl is matched as a substring of the alternate href, so the first blog whose
                // address contains it is chosen.
                if (nodeChild.Attributes["rel"].Value == "service.post")
                    postURI = nodeChild.Attributes["href"].Value;
                else if (nodeChild.Attributes["rel"].Value == "alternate" && nodeChild.Attributes["href"].Value.IndexOf(blogurl) >= 0)
                    return postURI;
            }
            return string.Empty;
        }

        private static string ExecuteGet(string request_string, string username, string password)
        {
            string resultbuffer = string.Empty;
            try
            {
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(request_string);
                myHttpWebRequest.Method = "GET";
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
                // Each request builds its own WSSE header, so the nonce and timestamp are current
                // when it is sent.
                myHttpWebRequest.Headers.Add("X-WSSE", getWSSEHeader(username, password));
                HttpWebResponse res = (HttpWebResponse)myHttpWebRequest.GetResponse();

                Stream ResStream = res.GetResponseStream();
                StreamReader resSReader = new StreamReader(ResStream);
                resultbuffer = resSReader.ReadToEnd();
                resSReader.Close();
                ResStream.Close();
                return resultbuffer;
            }
            catch (System.Exception e)
            {
                // Errors, including the WebException thrown for HTTP error statuses, are logged
                // through CExceptionsDrain and then rethrown.
                CExceptionsDrain.OnException(e);
                throw e;
            }
        }

        private static string ExecutePost( string request_string, string username, string password,string xml_request)
        {
            string resultbuffer = string.Empty;
            try
            {
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(request_string);
                string post_data = xml_request;
                // ContentLength must be the UTF-8 byte count, not the string length; "é" is one
                // character but two bytes.
                byte[] data = new UTF8Encoding().GetBytes(post_data);
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
                myHttpWebRequest.Headers.Add("X-WSSE", getWSSEHeader(username, password));
                myHttpWebRequest.ContentLength = data.Length;
                Stream newStream = myHttpWebRequest.GetRequestStream();

                // Send the data.
                newStream.Write(data, 0, data.Length);
                // The request stream is closed before GetResponse so that the body is complete
                // when the response is requested.
                newStream.Close();
                HttpWebResponse res = (HttpWebResponse)myHttpWebRequest.GetResponse();

                Stream ResStream = res.GetResponseStream();
                StreamReader resSReader = new StreamReader(ResStream);
                resultbuffer = resSReader.ReadToEnd();
                resSReader.Close();
                ResStream.Close();
                return resultbuffer;
            }
            catch (System.Exception e)
            {
                CExceptionsDrain.OnException(e);
                throw e;
            }
        }

        /// <summary>        
        /// Returns a WSSE header.        
        /// </summary>
        private static string getWSSEHeader(string username, string password)
        {
            byte[] nonceB = generateNonce();
            string nonce = base64Encode(nonceB);
            string created = generateTimestamp();
            // The digest is Base64(SHA-1(nonce + created + password)). The nonce is sent as Base64
            // of its bytes, while the digest uses those bytes decoded back to text, which is the
            // same time string because the bytes came from UTF-8 encoding it.
            string passwordDigest = getBase64Digest(new UTF8Encoding().GetString(nonceB), created, password);

            // The header reads UsernameToken Username="u", PasswordDigest="…", Nonce="…",
            // Created="…".
            StringBuilder header = new StringBuilder("UsernameToken Username=\"");
            header.Append(username);
            header.Append("\", ");
            header.Append("PasswordDigest=\"");
            header.Append(passwordDigest);
            header.Append("\", ");
            header.Append("Nonce=\"");
            header.Append(nonce);
            header.Append("\", ");
            header.Append("Created=\"");
            header.Append(created);
            header.Append("\"");
            return header.ToString();
        }

        /// <summary>
        ///   Generates a nonce based on the date.        
        /// </summary> 
        private static byte[] generateNonce()
        {
            // The nonce is the local time formatted by the current culture and encoded as UTF-8.
            string time = System.DateTime.Now.ToString();
            byte[] b = new UTF8Encoding().GetBytes(time);
            return b;
        }

        /// <summary>   
        /// Generates a timestamp.  
        /// </summary>
        private static string generateTimestamp()
        {
            DateTime timestamp = System.DateTime.Now;
            // Convert to UTC time
            timestamp = timestamp.ToUniversalTime();
            // The "u" format does not convert time zones, hence ToUniversalTime first; replacing
            // its space with T gives the form yyyy-MM-ddTHH:mm:ssZ.
            string zTimestamp = timestamp.ToString("u").Replace(" ", "T");
            return zTimestamp;
        }

        /// <summary>        
        /// Generates a SHA-1 hash and retruns a Base 64 encoded string.        
        /// </summary>
        private static string getBase64Digest(string nonce, string created, string password)
        {
            try
            {
                HashAlgorithm disposableSha1HashAlgorithm = new SHA1Managed();
                byte[] doubleHashedBytes = new UTF8Encoding().GetBytes(nonce + created + password);
                byte[] doubleHashedOutputBytes = disposableSha1HashAlgorithm.ComputeHash(doubleHashedBytes);
                // SHA-1 yields 20 bytes, so the Base64 digest is always 28 characters.
                return base64Encode(doubleHashedOutputBytes);
            } 
            catch (System.Exception e)
            {
                CExceptionsDrain.OnException(e);
                throw e;
            }
        }

        private static string getBase64Digest(byte[] password)
        {
            try
            {
                HashAlgorithm disposableSha1HashAlgorithm = new SHA1Managed();
                // Uses the same hashing as above, but on raw bytes with no nonce or timestamp.
                byte[] doubleHashedBytes = disposableSha1HashAlgorithm.ComputeHash(password);
                return base64Encode(doubleHashedBytes);
            }
            catch (System.Exception e)
            {
                CExceptionsDrain.OnException(e);
                throw e;
            }
        }

        private static string base64Encode(byte[] bytes)
        {
            return System.Convert.ToBase64String(bytes);
        }

    }
}
