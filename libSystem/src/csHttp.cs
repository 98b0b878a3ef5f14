/*
 * Static HTTP helpers for building and parsing query strings, pulling the host out of a URL,
 * stripping one tag's markup from HTML, and fetching documents, images and bytes. Text GETs go
 * through oCreateHttpWebRequest, which sets shared headers, no caching and a 60-second timeout.
 * They then go through sGetResponse, which returns null on failure. POSTs go through
 * oCreatePostWebRequest, which writes the UTF-8 body, and sHTTPPostRequest, which returns an empty
 * string on failure. The byte and memory-stream readers share baReadFully and let exceptions reach
 * the caller.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Cache;
using System.Drawing;

namespace libSystem
{
	public class csHttp
	{
       /// <summary>
       /// Despite its name, CheckValidationResult accepts a certificate only when certProb is zero,
       /// meaning no certificate problem was reported.
       /// </summary>
       internal class AcceptAllCertificatePolicy : System.Net.ICertificatePolicy
        {
            public AcceptAllCertificatePolicy()
            {
            }

            public bool CheckValidationResult(ServicePoint sPoint, 
                System.Security.Cryptography.X509Certificates.X509Certificate cert, 
                WebRequest wRequest, int certProb)
            {
                return certProb == 0;
            }
        } 

        /// <summary>
        /// The value is in milliseconds, so 60 seconds. It is applied by oCreateHttpWebRequest and
        /// can be overridden per call through the timeout overload.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 60000;

		public csHttp()
		{
		}

        public static string sValidHttpRequestParam(string a_sName, string a_sValue)
        {
            // Returning empty for a missing name or value lets callers pass the result straight to
            // sBuildHttpRequest, which collapses the empty slot.
            if ((a_sName == null)||
                (a_sName == string.Empty)||
                (a_sValue == null)||
                (a_sValue == string.Empty)) return string.Empty;

            return a_sName+"="+a_sValue;
        }

        public static string sBuildHttpRequest(string a_sUrl, params string[] a_saParams)
        {
            if (a_sUrl.IndexOf('?') < 0) a_sUrl += '?';

            for (int i=0;i<a_saParams.Length;i++) a_sUrl += '&'+a_saParams[i];
            while(a_sUrl.IndexOf("?&") >= 0) a_sUrl = a_sUrl.Replace("?&", "?");
            while(a_sUrl.IndexOf("&&") >= 0) a_sUrl = a_sUrl.Replace("&&", "&");

            return a_sUrl;
        }

        /// <summary>
        /// Takes the query part without '?', since a leading '?' would stay in the first name.
        /// "a=1&amp;b&amp;c=x=y" gives a="1", b="" and c="x", because text after a second '=' is
        /// dropped. Nothing is URL-decoded, and a repeated name adds a second value under the same
        /// key.
        /// </summary>
        public static NameValueCollection oParseUrlParams(string a_sUrlParams)
        {
            NameValueCollection oResult = new NameValueCollection();

            string[] oParams = a_sUrlParams.Split('&');
            for (int i = 0; i < oParams.Length; i++)
            {
                string sParamText = oParams[i];
                string[] oParamPair = sParamText.Split('=');

                string sParamName = oParamPair[0];

                string sParamValue = "";

                if (oParamPair.Length > 1) sParamValue = oParamPair[1];

                oResult.Add(sParamName, sParamValue);

            }
            
            return oResult;
        }

        public static string ExtractServerFromUrl(string url)
        {
            string server = string.Empty;
            url = url.ToLower();

            if (url.StartsWith("http://")) url = url.Substring("http://".Length);
            if (url.StartsWith("https://")) url = url.Substring("https://".Length);

            string[] urlParts = url.Split('/');
            if (urlParts.Length > 0) server = urlParts[0];

            return server;
        }

        /// <summary>
        /// Removes the markup of every opening and closing tag whose name starts with the given
        /// text, keeping the text between the tags. Tag "b" turns "x&lt;b&gt;y&lt;/b&gt;z" into
        /// "xyz". Matching is by prefix, so "b" also removes "&lt;br&gt;" and "&lt;body ...&gt;".
        /// </summary>
        public static string RemoveTagFromHtml(string tag, string html)
        {
            string result = string.Empty;

            int current_pos = 0;
            int found_pos = 0;
            int found_start_pos = 0;
            int found_end_pos = 0;
            // False while copying plain text up to the next "<tag" or "</tag", and true while
            // skipping to the ">" that ends the tag.
            bool search_tag = false;

            while (true)
            {
                if (!search_tag)
                {                    
                    found_start_pos = html.IndexOf("<" + tag, current_pos);
                    found_end_pos = html.IndexOf("</" + tag, current_pos);

                    // Picks the nearer of the two matches. When both are -1 the minimum is -1, and
                    // the rest of the input is copied.
                    if (found_start_pos == -1 && found_end_pos >= 0) 
                        found_pos = found_end_pos;
                    else if (found_start_pos >= 0 && found_end_pos == -1) 
                        found_pos = found_start_pos;
                    else
                        found_pos = (found_start_pos < found_end_pos) ? found_start_pos : found_end_pos;

                    if (found_pos >= 0)
                    {
                        result += html.Substring(current_pos, found_pos - current_pos);
                        current_pos = found_pos;
                        search_tag = true;
                    }
                    else
                    {
                        result += html.Substring(current_pos);
                        break;
                    }
                }
                else
                {
                    // If a tag has no closing '>', the loop stops and everything from that tag
                    // onward is left out of the result.
                    found_pos = html.IndexOf(">", current_pos);

                    if (found_pos >= 0)
                    {
                        current_pos = found_pos + 1;
                        search_tag = false;
                    }
                    else
                        break;
                }
            }
            return result;
        }
        
		#region Response

        private static HttpWebRequest oCreateHttpWebRequest(string a_sUrl)
        {
            HttpWebRequest myRequest = (HttpWebRequest)System.Net.WebRequest.Create(a_sUrl);
			myRequest.UserAgent = "User-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1;)";
			myRequest.Accept = "*/*";
			myRequest.Headers.Add("Accept-Language:en-us");
            // NoCacheNoStore sends every fetch to the server and keeps no cached copy.
            myRequest.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
            myRequest.Timeout = DEFAULT_TIMEOUT;

            return myRequest;
        }

        /// <summary>
        /// Returns the body decoded with the charset the response declares. It returns null when
        /// the request fails, including HTTP error statuses that make GetResponse throw, or when no
        /// stream comes back, so callers must test for null.
        /// </summary>
        private static string sGetResponse(HttpWebRequest a_oRequest)
        {
            HttpWebResponse myResponse = null;
            string result = string.Empty;

            try
            {
                myResponse = (HttpWebResponse) a_oRequest.GetResponse();
                Stream ReceiveStream = myResponse.GetResponseStream();
                if (ReceiveStream == null) return null;

                StreamReader sr = new StreamReader(ReceiveStream, Encoding.GetEncoding(myResponse.CharacterSet));
                if (sr != null) result = sr.ReadToEnd();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                result = null;
            }
            finally
            {
                // Runs on every exit, including the early null return, so a received response is
                // closed.
                if (myResponse != null) myResponse.Close();
            }

            return result;
        }

        public static string GetDocumentFromUrl(string url, string user, string pwd)
        {
            HttpWebRequest oRequest = oCreateHttpWebRequest(url);
            // Credentials are attached only when both user and password are non-empty; otherwise
            // none are set.
            if ((user != string.Empty) &&
                (pwd != string.Empty))
                oRequest.Credentials = new NetworkCredential(user, pwd);

            return sGetResponse(oRequest);
        }

        public static string GetDocumentFromUrl(string a_sUrl, WebHeaderCollection a_oaHeaders)
        {
            HttpWebRequest oRequest = oCreateHttpWebRequest(a_sUrl);

            // Each header is copied by name and value. An exception from adding a header is not
            // caught here and reaches the caller.
            for (int i = 0; i < a_oaHeaders.Count; i++)
                oRequest.Headers.Add(a_oaHeaders.GetKey(i), a_oaHeaders[i]);

            return sGetResponse(oRequest);
        }

        public static string GetANSIDocumentFromUrl(string a_sUrl)
        {
            string result = GetDocumentFromUrl(a_sUrl);

            if (result == null) return null;

            // this represents the wierd apostrophy
            result = result.Replace('\u0092', '\'');

            return result;
        }

        /// <summary>
        /// Works on UTF-16 little-endian bytes, two per character. A character with the high byte
        /// 0x20 (the typographic quotes U+2018 to U+201D) and a low byte matching a case is
        /// replaced by the ASCII character shown.
        /// </summary>
        public static string GetANSIDocumentFromUrl1(string a_sUrl)
        {
            string result = GetDocumentFromUrl(a_sUrl);
            
            if (result == null) return null;

            byte[] resultBytes = Encoding.Unicode.GetBytes(result);
            // Encoding.Unicode gives exactly two bytes per UTF-16 code unit, so i+1 stays in range
            // and each pair is rewritten in place before the bytes are decoded back.
            for (int i=0;i<resultBytes.Length;i+=2)
            {
                if (resultBytes[i+1] == 0x20)
                {
                    switch(resultBytes[i])
                    {
                        case (byte)'\x18': 
                            resultBytes[i+1] = (byte)'\0';
                            resultBytes[i] = (byte)'\'';
                            break;
                        case (byte)'\x19': 
                            resultBytes[i+1] = (byte)'\0';
                            resultBytes[i] = (byte)'\'';
                            break;
                        case (byte)'\x1b': 
                            resultBytes[i+1] = (byte)'\0';
                            resultBytes[i] = (byte)'\'';
                            break;
                        case (byte)'\x1a': 
                            resultBytes[i+1] = (byte)'\0';
                            resultBytes[i] = (byte)',';
                            break;
                        case (byte)'\x1c': 
                            resultBytes[i+1] = (byte)'\0';
                            resultBytes[i] = (byte)'\"';
                            break;
                        case (byte)'\x1d': 
                            resultBytes[i+1] = (byte)'\0';
                            resultBytes[i] = (byte)'\"';
                            break;
                    }
                }
            }
            result = Encoding.Unicode.GetString(resultBytes);

            return result;
        }

        public static string GetDocumentFromUrl(string a_sUrl)
        {
            HttpWebRequest oRequest = oCreateHttpWebRequest(a_sUrl);
            return sGetResponse(oRequest);
        }

        public static string GetDocumentFromUrl(string a_sUrl, int a_iTimeoutMilliseconds)
        {
            HttpWebRequest oRequest = oCreateHttpWebRequest(a_sUrl);
            oRequest.Timeout = a_iTimeoutMilliseconds;

            return sGetResponse(oRequest);
        }

		public static System.Drawing.Image GetImageFromURL(string url)
		{
			System.Drawing.Image img=null;

			try
			{
				// A failed download makes GetStreamFromURL return null, which surfaces here as an
				// exception from Image.FromStream that is logged and rethrown. The MemoryStream is
				// left open, as Image.FromStream needs it for the image's lifetime.
				img=System.Drawing.Image.FromStream(GetStreamFromURL(url));
			}
			catch(Exception e)
			{
                CExceptionsDrain.OnException(e);

                Console.WriteLine(e.Message);

				throw e;

			}

			return img;
		}

		/// <summary>
		/// Get the HTTP Source stream
		/// </summary>
		/// <param name="url">input HTTP URL</param>
		/// <returns>MemoryStream</returns>
        public static MemoryStream GetStreamFromURL(string url)
		{
            // Only the empty string is checked here; other bad URLs fail inside the try and also
            // give null.
            if (url == string.Empty) return null;

			try
			{
				HttpWebRequest myRequest = (HttpWebRequest) System.Net.WebRequest.Create(url); 
                myRequest.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                myRequest.Accept = "text/html, text/xml, application/x-compressed ,image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
                myRequest.Timeout = 20000;
				HttpWebResponse myResponse = (HttpWebResponse) myRequest.GetResponse(); 

				Stream outStream=myResponse.GetResponseStream();

				MemoryStream inStream=new MemoryStream();

				int outLenth=2048;
				Byte[] outBytes=new Byte[2048];

				while(true)
				{
					// Copies the body in 2048-byte chunks until Read returns 0 at the end.
					outLenth=outStream.Read(outBytes, 0,outBytes.Length);
					
					if(outLenth>0)
					{
						inStream.Write(outBytes, 0,outLenth);
					}
					else
						break;
				}


				//close stream;				
				outStream.Close();

				// Rewinding is needed because writing left the position at the end, where a
				// caller's read would find nothing.
				inStream.Position=0;


				return inStream;
			}
			catch(Exception e)
			{
                CExceptionsDrain.OnException(e);

                Console.WriteLine(e.Message);

				return null;
			}
		}
        
        public static HttpWebRequest oCreatePostWebRequest(string a_sURL, string a_sData, string a_sContentType)
        {
	        try
	        {
		        HttpWebRequest oRequest = (HttpWebRequest) System.Net.WebRequest.Create(a_sURL);

		        oRequest.ContentType = a_sContentType;
		        oRequest.Method = "POST";
                oRequest.KeepAlive = false;
                oRequest.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                oRequest.ProtocolVersion = System.Net.HttpVersion.Version11;

                // set callback method for certification
                ServicePointManager.CertificatePolicy = new AcceptAllCertificatePolicy();

                byte[] postData = Encoding.UTF8.GetBytes(a_sData);
                // ContentLength is the UTF-8 byte count, which differs from the character count
                // for non-ASCII data; "é" alone is 2 bytes.
                oRequest.ContentLength = postData.Length;

                Stream oRequestStream = oRequest.GetRequestStream();
                oRequestStream.Write(postData, 0, postData.Length);
                oRequestStream.Close();

                return oRequest;
	        }
	        catch(Exception e)
	        {
                CExceptionsDrain.OnException(e);
		        return null;
	        }
        }

        public static string sHTTPPostRequest(string a_sURL, string a_sData, string a_sContentType)
        {
	        string result = string.Empty;
            HttpWebResponse oResponse = null;

	        try
	        {
                HttpWebRequest oRequest = oCreatePostWebRequest(a_sURL, a_sData, a_sContentType);

                // If oCreatePostWebRequest returned null, this call throws NullReferenceException.
                // The catch turns that into the same empty result as any other failure.
                oResponse = (HttpWebResponse)oRequest.GetResponse();

		        Stream receiveStream = oResponse.GetResponseStream(); 
		        StreamReader readStream = new StreamReader( receiveStream, Encoding.UTF8 );
                                
		        result = readStream.ReadToEnd();

		        readStream.Close();
		        receiveStream.Close();
    		           
	        }
	        catch(Exception e)
	        {
                CExceptionsDrain.OnException(e);
		        // POST failures give an empty string, unlike the GET helpers, which give null.
		        result = string.Empty;
	        }
            finally
            {
                if (oResponse != null) oResponse.Close();
            }

	        return result;
        }

        public static string HttpPostRequest(string a_sURL, string a_sPostData)
        {
            // The data is sent as is, so it must already be form-encoded, such as "a=1&b=2".
            return sHTTPPostRequest(a_sURL, a_sPostData, "application/x-www-form-urlencoded");
        }

        public static MemoryStream oGetMemoryStreamFromUrl(string a_sUrl)
		{
            // Unlike the GET text helpers, this uses the default timeout and caching, and
            // exceptions reach the caller.
            HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(a_sUrl);
            WebResponse oResponse = oRequest.GetResponse();

			Stream oInputStream = oResponse.GetResponseStream();
			
			MemoryStream result = new MemoryStream(baReadFully(oInputStream));
			
			oResponse.Close();
			
			return result;
		}

		public static byte[] baGetBytesFromUrl(string url)
		{
			byte[] result;

			HttpWebRequest oRequest = (HttpWebRequest) System.Net.WebRequest.Create(url); 
			WebResponse oResponse = oRequest.GetResponse();

			Stream oInputStream = oResponse.GetResponseStream();

			//initialize result container
			result = baReadFully(oInputStream);

			//close response stream
			oResponse.Close();

			// return fetched binary inforamtion
			return result;
		}

		/// <summary>
		/// Reads in 32 KB blocks until Read returns 0 or less, then returns everything collected.
		/// The source stream is not closed here.
		/// </summary>
		private static byte[] baReadFully(Stream stream)
		{
			byte[] buffer = new byte[32768];

			using (MemoryStream ms = new MemoryStream())
			{
				while (true)
				{
					int read = stream.Read(buffer, 0, buffer.Length);
					if (read <= 0)
						return ms.ToArray();

					ms.Write(buffer, 0, read);
				}
			}
		}    
		#endregion


	}
}
