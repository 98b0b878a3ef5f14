using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Text;
using System.Security.Cryptography;

namespace libSystem
{
	/// <summary>
	/// This class provides access to Blog-City blogs
	/// </summary>
	public class csBlogCityApi
	{   
		public	csBlogCityApi()
		{
		}

        #region Public Blogger API methods

        /// <summary>
        /// Post an entry to the blog
        /// </summary>
        /// <param name="blogurl"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="title"></param>
        /// <param name="category"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string PostEntry(string blogurl, string username, string password, string title, string category, string content, string readmore)
        {
            // Builds an Atom entry as a string, looks up the post URI through PostURI, then sends
            // the entry with the same credentials.
            StringBuilder sb_postEntry = new StringBuilder();

            // add summary and link to full article
            string blog_summary = "<span  style=\"color:blue; cursor:pointer;\" language=\"javascript\" onClick=\"window.open('~~READMORE-LINK~~');\" onMouseOver=\"window.status='~~READMORE-LINK~~';\" onMouseOut=\"window.status='';\"><u>Read More</u></span>";
            // readmore is inserted as given into both JavaScript handlers.
            blog_summary = blog_summary.Replace("~~READMORE-LINK~~", readmore);

            // we need to remove the HTML tags from title, category and content.
            title = csText.RemoveAllHtmlTags(title);
            category = csText.RemoveAllHtmlTags(category);
            content = csText.RemoveAllHtmlTags(content);
            // The span is appended after tag removal so that it is kept. The '&' escaping below
            // still applies to it and to the readmore link.
            content = content + "<br/><br/>" + blog_summary;

            sb_postEntry.Append(@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>");
            sb_postEntry.Append(@"<entry xmlns=""http://purl.org/atom/ns#"">");
            sb_postEntry.Append(@"<title mode=""escaped"" type=""text/plain"">");
            sb_postEntry.Append(System.Security.SecurityElement.Escape(title));
            sb_postEntry.Append(@"</title>");
            sb_postEntry.Append(@"<issued>");
            // UTC time. T and Z are literal characters in this pattern.
            sb_postEntry.Append(DateTime.Now.ToUniversalTime().ToString(@"yyyy-MM-ddTHH:mm:ssZ"));            
            sb_postEntry.Append(@"</issued>");
            // The attribute value is "http:" followed by blogurl exactly as passed.
            sb_postEntry.Append(@"<generator url=""http:" + blogurl + @""">Blogger</generator>");
            sb_postEntry.Append(@"<content type=""application/xhtml+xml"">");
            sb_postEntry.Append(@"<div xmlns=""http://www.w3.org/1999/xhtml"">");
            // Only '&' is escaped; '<' and '>' are left alone so the markup stays markup.
            sb_postEntry.Append(content.Replace("&", "&amp;"));
            sb_postEntry.Append(@"</div>");
            sb_postEntry.Append(@"</content>");
            sb_postEntry.Append(@"</entry>");

            // PostURI makes a network request on every PostEntry call.
            return ExecutePost(PostURI(blogurl, username, password), username, password, sb_postEntry.ToString());
        }
        
        

        /// <summary>
        /// Find the Post URI of the blog
        /// </summary>
        /// <param name="blogurl"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string PostURI(string blogurl, string username, string password)
        {
            // get AtomAPI link
            string atom_result = ExecuteGet("http://xmlrpc.blog-city.com/rpc/index.cfm", username, password);

            // get rid of whitespace
            atom_result = csText.RemoveWhitespace(atom_result);

            // add it to an XML Document.
            XmlDocument doc_atomresult = new XmlDocument();
            // A failed ExecuteGet returns an empty string, which makes LoadXml throw, and that
            // exception reaches the caller.
            doc_atomresult.LoadXml(atom_result);

            // Each link needs both rel and href attributes. If either is missing, the indexer
            // returns null and the lookup throws.
            XmlNodeList link_nodes = doc_atomresult.GetElementsByTagName("link");
            string api_uri = string.Empty;
            bool found = false;

            // loop to find the the service posting (alternate).
            foreach (XmlNode link in link_nodes)
            {
                // get the link with the attribute "rel" which equals "service.post" or "alternate"
                switch (link.Attributes["rel"].Value)
                {
                    // Keeps the latest service.post href seen so far. Links ordered service.post
                    // A, matching alternate, service.post B return A. With no matching alternate,
                    // an empty string is returned.
                    case "service.post":
                        api_uri = link.Attributes["href"].Value;
                        break;

                    case "alternate":
                        // Substring match, so blogurl only has to appear somewhere in the href.
                        if (link.Attributes["href"].Value.IndexOf(blogurl) >= 0) found = true;
                        break;
                }
                if (found == true)
                    break;
            }
            return found ? api_uri : string.Empty;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Execute stand-alone GET request queries
        /// </summary>
        /// <param name="request_string"></param>
        /// <returns></returns>
		protected static string	ExecuteGet(string request_string, string username, string password)
		{

            // Returns an empty string on any failure. The reader uses its default UTF-8 encoding,
            // not the declared charset.
            string retval = string.Empty;

			try
			{
				HttpWebRequest Request = (HttpWebRequest) System.Net.WebRequest.Create(request_string);
				Request.Method = "GET";
				Request.ProtocolVersion = HttpVersion.Version11;
				Request.Credentials = new System.Net.NetworkCredential(username, password);

				HttpWebResponse Response = (HttpWebResponse) Request.GetResponse();

				Stream receiveStream = Response.GetResponseStream(); 
				StreamReader readStream = new StreamReader(receiveStream);
			        
				retval = readStream.ReadToEnd();

				readStream.Close();
				receiveStream.Close();                
                
                return retval;
			}
			catch (Exception e)
			{
                CExceptionsDrain.OnException(e);
				return	string.Empty;
			}
        }


        /// <summary>
        /// Execute a stand-alone POST request query
        /// </summary>
        /// <param name="request_string"></param>
        /// <returns></returns>
        protected static string ExecutePost(System.String request_string, System.String username, System.String password, System.String xml_request)
		{
			// Unlike ExecuteGet, failures are reported and then rethrown. ContentLength is the
			// UTF-8 byte count and is set before the body is written.
			string retval = string.Empty;
			try
			{
				// Create a new request.
				HttpWebRequest Request = (HttpWebRequest) System.Net.WebRequest.Create(request_string);

				// Some POST data.                
                string post = xml_request;
				
				// create post stream
				byte[] postData = Encoding.UTF8.GetBytes(post);

                //request headers
				Request.ContentType = @"text/xml";
				Request.Method = "POST";
                Request.KeepAlive = false;
                Request.ProtocolVersion = HttpVersion.Version11;
                Request.Credentials = new System.Net.NetworkCredential(username, password);
				Request.ContentLength = postData.Length;

				Stream requestStream = Request.GetRequestStream();
				requestStream.Write(postData, 0, postData.Length);
				requestStream.Close();

				// Finally, get the HTTP Response.   
                HttpWebResponse Response = (HttpWebResponse)Request.GetResponse();
                Stream receiveStream = Response.GetResponseStream();
                StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8);

				retval = readStream.ReadToEnd();

				readStream.Close();
				receiveStream.Close();                

				return	retval;
			}
			catch (Exception e)
			{
                CExceptionsDrain.OnException(e);
                throw e;
			}
        }

        #endregion

        #region WSSE Authentication - currently error occurs

        /// <summary>
		/// Get WS-Security Header
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		private static string getWSSEHeader(string username, string password){		
			byte[] nonce		= generateNonce();
			string nonceStr	    = nonce.ToString();	
			
			string created		= generateTimestamp();			
			string passdigest	= getBase64Digest(nonceStr, created, password);	

											 
			// Fields appear in the order Username, PasswordDigest, Nonce, Created, each quoted and
			// separated by ", ".
			StringBuilder header = new StringBuilder("UsernameToken Username=\"");
			header.Append(username);
			header.Append("\", ");
			header.Append("PasswordDigest=\"");
			header.Append(passdigest);
			header.Append("\", ");
			header.Append("Nonce=\"");
			header.Append(nonceStr);
			header.Append("\", ");
			header.Append("Created=\"");
			header.Append(created);
			header.Append("\"");
			
			return header.ToString();
				
		}

        /// <summary>
        /// Generate the nonce (one-way random value)
        /// </summary>
        /// <returns></returns>
        private static byte[] generateNonce()
        {   
            // 16 random bytes from the cryptographic generator.
            byte[] nonce = new byte[16];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                rng.GetBytes(nonce);
            return nonce;
        }

        /// <summary>
        /// Generate the timestamp
        /// Format: YYYY-MM-DDThh:mm:ssZ
        /// </summary>
        /// <returns></returns>
        private static string generateTimestamp()
        {			
            // Format "u" gives "yyyy-MM-dd HH:mm:ssZ"; replacing the space yields
            // "yyyy-MM-ddTHH:mm:ssZ".
            return System.DateTime.Now.ToUniversalTime().ToString("u").Replace(" ", "T");
        }

        /// <summary>
        /// Uses sha1 to generate a password digest from the nonce, the timestamp, and the clear text password.
        /// </summary>
        /// <param name="password"></param>
        /// <param name="timestamp"></param>
        /// <param name="nonce"></param>
        /// <returns></returns>
        private static string getBase64Digest(String nonce, String created, String password)
        {
            // PasswordDigest is Base64 of SHA-1 over the UTF-8 bytes of nonce + created +
            // password. SHA-1 gives 20 bytes, which encode to 28 Base64 characters.
            try
            {
                // Creates an instance of the default implementation of the SHA1 hash algorithm.
                SHA1 sha = new SHA1Managed();
                
                // contatenate nonce + created + password
                byte[] ascii_traffic = System.Text.Encoding.UTF8.GetBytes(nonce + created + password);
                byte[] hashValue = sha.ComputeHash(ascii_traffic);

                // base64encode the resulting hash -> PasswordDigest
                return base64Encode(hashValue);
            }
            catch (Exception e)
            {
                CExceptionsDrain.OnException(e);
                throw e;
            }
        }

        /// <summary>
        /// base64encode the resulting hash
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        private static string getBase64Digest(byte[] password)
        {
            // Hashes the bytes as given; the output is also 28 characters.
            try
            {
                // Creates an instance of the default implementation of the SHA1 hash algorithm.
                SHA1 sha = new SHA1Managed();
                byte[] hashValue = sha.ComputeHash(password);

                // base64encode the resulting hash -> PasswordDigest
                return base64Encode(hashValue);
            }
            catch (Exception e)
            {
                CExceptionsDrain.OnException(e);
                throw e;
            }
        }

        /// <summary>
        /// base 64 ebcode the bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static string base64Encode(byte[] bytes)
        {
            return System.Convert.ToBase64String(bytes);
        }

        #endregion
    }
}
