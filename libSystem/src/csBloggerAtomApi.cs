/*
 * Publishes a post to a Blogger blog through its Atom API over HTTP, authenticating with network
 * credentials. PostEntry builds the Atom entry XML, asks PostURI for the blog's post endpoint and
 * sends the entry through ExecutePost. PostURI uses ExecuteGet to read the account's feed and pick
 * the service.post link that belongs to the given blog. The private WSSE helpers build a
 * UsernameToken header from a SHA-1 digest of nonce, timestamp and password, while PostEntry's
 * path authenticates through NetworkCredential.
 */
using System.Text;
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Security.Cryptography;
namespace libSystem
{
	public class csBloggerAtomApi
	{
		public csBloggerAtomApi()
		{
		}

		/// <summary>
		/// Returns the server's response body. When PostURI finds no matching blog, the request URI
		/// is empty, so ExecutePost logs and rethrows the resulting exception.
		/// </summary>
		public static string PostEntry(string blogurl, string username, string password, string title, string category, string content, string readmore)
		{
			StringBuilder sbEntry = new StringBuilder();
			string sMoreHtml = "<span  style=\"color:blue; cursor:pointer;\" language=\"javascript\" onClick=\"window.open('~~READMORE-LINK~~');\" onMouseOver=\"window.status='~~READMORE-LINK~~';\" onMouseOut=\"window.status='';\"><u>Read More</u></span>";
			// Every occurrence of the placeholder, both in the onClick call and in the status
			// text, is replaced by the link.
			sMoreHtml = sMoreHtml.Replace("~~READMORE-LINK~~", readmore);
			title   = csText.RemoveAllHtmlTags(title);
			category= csText.RemoveAllHtmlTags(category);
			content = csText.RemoveAllHtmlTags(content);
			// Content is stripped of HTML and then XML-escaped, while the Read More span stays as
			// markup; only its & characters are escaped so the entry stays well-formed.
			content = System.Security.SecurityElement.Escape(content) + "<br/><br/>" + sMoreHtml.Replace("&","&amp;");
			sbEntry.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			sbEntry.Append("<entry xmlns=\"http://purl.org/atom/ns#\">");
			sbEntry.Append("<title mode=\"escaped\" type=\"text/plain\">");
			sbEntry.Append(System.Security.SecurityElement.Escape(title));
			sbEntry.Append("</title>");
			sbEntry.Append("<issued>");
			// The pattern's Z is literal text, so the time is converted to UTC first to make the
			// label true.
			sbEntry.Append(DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"));
			sbEntry.Append("</issued>");
			// Only "http:" is prepended, so blogurl is inserted directly after the scheme colon as
			// given.
			sbEntry.Append("<generator url=\"http:" + blogurl + "\">Blogger</generator>");
			sbEntry.Append("<content type=\"application/xhtml+xml\">");
			sbEntry.Append("<div xmlns=\"http://www.w3.org/1999/xhtml\">");
			sbEntry.Append(content);
			sbEntry.Append("</div>");
			sbEntry.Append("</content>");
			sbEntry.Append("</entry>");

			return (ExecutePost(PostURI(blogurl, username, password), username, password, sbEntry.ToString()));
		}

		/// <summary>
		/// Scans link elements in document order. Each service.post link replaces the candidate
		/// endpoint, and an alternate link whose href contains blogurl ends the scan. The result is
		/// the last service.post link seen before that alternate link, or an empty string when no
		/// alternate link matches.
		/// </summary>
		public static string PostURI(string blogurl, string username, string password)
		{
			string sGetUrl = "https://www.blogger.com/atom/";

			string str = ExecuteGet(sGetUrl, username, password);
			str = csText.RemoveWhitespace(str);

			XmlDocument doc = new XmlDocument();
			// With no resolver, external resources referenced by the document are not fetched
			// while parsing.
			doc.XmlResolver = null;
			doc.LoadXml(str);
			XmlNodeList nodes = doc.GetElementsByTagName("link");

			string postUrl = string.Empty;
			bool bOk = false;

			foreach (XmlNode node in nodes)
			{
				switch(node.Attributes["rel"].Value)
				{
					case "service.post":
						postUrl = node.Attributes["href"].Value;
						break;
					case "alternate":
						// This is a substring test, so a blogurl contained in another blog's
						// address also matches.
						if (node.Attributes["href"].Value.IndexOf(blogurl) >=0)
							bOk=true;
						break;
				}
				if (bOk) break;
			}
			return bOk ? postUrl : string.Empty;
		}

		/// <summary>
		/// Any failure, including HTTP error responses, is logged and turned into an empty string
		/// rather than thrown.
		/// </summary>
		protected static string ExecuteGet(string request_string, string username, string password)
		{
			string str=string.Empty;

			try
			{
				HttpWebRequest req = (HttpWebRequest) HttpWebRequest.Create(request_string);
				req.Method = "GET";
				req.ProtocolVersion = HttpVersion.Version11;
				req.Credentials = new NetworkCredential(username, password);

				HttpWebResponse response = (HttpWebResponse)req.GetResponse();
				Stream stream = response.GetResponseStream();
				StreamReader reader = new StreamReader(stream);
				str = reader.ReadToEnd();
				reader.Close();
				stream.Close();
				return str;
			}			
			catch(Exception ex)
			{
				CExceptionsDrain.OnException(ex);
				return string.Empty;
			}
		}

		/// <summary>
		/// Unlike ExecuteGet, failures here are logged and then rethrown to the caller.
		/// </summary>
		protected static string ExecutePost(string request_string, string username, string password, string xml_request)
		{
			string str = string.Empty;
			try 
			{
				HttpWebRequest req = (HttpWebRequest) HttpWebRequest.Create(request_string);
				
				string strRequest = xml_request;
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strRequest);
				
				req.ContentType = "text/xml";
				req.Method = "POST";
				req.KeepAlive = false; 
				req.ProtocolVersion = HttpVersion.Version11;
				req.Credentials = new NetworkCredential(username, password);

				// ContentLength is the UTF-8 byte count, not the character count, and it is set
				// before the request stream is opened and written.
				req.ContentLength = bytes.Length;
				Stream stream = req.GetRequestStream();
				stream.Write(bytes, 0, bytes.Length);
				stream.Close();
								
				HttpWebResponse res = (HttpWebResponse) req.GetResponse();

				Stream resStream = res.GetResponseStream();
				StreamReader sr = new StreamReader(resStream, System.Text.Encoding.UTF8);

				str = sr.ReadToEnd();
				sr.Close();
				resStream.Close();

				return str;
			}
			catch(Exception ex)
			{
				CExceptionsDrain.OnException(ex);
				throw ex;
			}
		}

        /// <summary>
        /// Fields appear in the order Username, PasswordDigest, Nonce, Created, each quoted and
        /// separated by a comma and space. The digest is computed over the same nonce and created
        /// strings that are sent.
        /// </summary>
        private static string getWSSEHeader(string username, string password)
        {

            byte[] nonce = generateNonce();
            string base64Nonce = nonce.ToString();
            string created = generateTimestamp();

            string passwordDigest = getBase64Digest(base64Nonce, created, password);

            StringBuilder header = new StringBuilder("UsernameToken Username=\"");
            header.Append(username);
            header.Append("\", ");
            header.Append("PasswordDigest=\"");
            header.Append(passwordDigest);
            header.Append("\", ");
            header.Append("Nonce=\"");
            header.Append(base64Nonce);
            header.Append("\", ");
            header.Append("Created=\"");
            header.Append(created);
            header.Append("\"");
            return header.ToString();
        }
        /// <summary>
        /// The bytes are the UTF-8 encoding of the current local time as text.
        /// </summary>
        private static byte[] generateNonce()
        {
            string val = DateTime.Now.ToString();
            byte[] numArray = Encoding.UTF8.GetBytes(val);
            return numArray;
        }

        private static string generateTimestamp()
        {
            // The "u" pattern does not convert time zones, so ToUniversalTime comes first;
            // replacing its space with T gives the yyyy-MM-ddTHH:mm:ssZ form.
            return DateTime.Now.ToUniversalTime().ToString("u").Replace(" ", "T");
        }
		
        /// <summary>
        /// The digest input is the UTF-8 bytes of nonce, created and password joined in that order;
        /// the SHA-1 hash is returned as base64.
        /// </summary>
        private static string getBase64Digest(string nonce, string created, string password)
        {
            try
            {
                SHA1 sha = new SHA1Managed();
                Encoding encoding = System.Text.Encoding.UTF8;
                Byte[] cryptoByte = encoding.GetBytes(nonce + created + password);
                Byte[] newValue = sha.ComputeHash(cryptoByte);
                return base64Encode(newValue);
            }
            catch (Exception ex)
            {
				CExceptionsDrain.OnException(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Hashes the given bytes directly, with no nonce or timestamp mixed in.
        /// </summary>
        private static string getBase64Digest(byte[] password)
        {
            try
            {
                SHA1 sha = new SHA1Managed();
                Byte[] newValue = sha.ComputeHash(password);
                return base64Encode(newValue);
            }
            catch (Exception ex)
            {
				CExceptionsDrain.OnException(ex);
                throw ex;
            }
        }
        private static string base64Encode(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
	}
}
