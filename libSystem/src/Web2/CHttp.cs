/*
 * Builds HttpWebRequest objects with a fixed browser-like header set and reads responses back as
 * text. Passing the previous response when creating a request carries that response's cookies and
 * URL forward as cookies and Referer. This lets a chain of GET and POST requests keep a session.
 * sGetFinalUri uses the same request setup to find where a URL ends up.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;

namespace libSystem.Web2
{
    public class CHttp
    {
        public CHttp()
        {
        }

        public static HttpWebRequest oCreateRequest(string a_sURL)
        {
            return oCreateRequest(a_sURL, null);
        }
        public static HttpWebRequest oCreateRequest(string a_sURL, HttpWebResponse a_oPreviousResponse)
        {
            HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(a_sURL);
            SetRequestGeneralSettings(oRequest);
            MaintainWebPersitence(oRequest, a_oPreviousResponse);
            return oRequest;
        }

        protected static void MaintainWebPersitence(HttpWebRequest a_oRequest, HttpWebResponse a_oPreviousResponse)
        {
            // With no previous response nothing is added, and the request keeps no cookie
            // container.
            if (a_oRequest != null && a_oPreviousResponse != null)
            {
                // The new container holds only the previous response's cookies, so each step must
                // pass along the latest response.
                a_oRequest.CookieContainer = new CookieContainer();
                a_oRequest.CookieContainer.Add(a_oPreviousResponse.Cookies);
                a_oRequest.Referer = a_oPreviousResponse.ResponseUri.AbsoluteUri;
            }
        }

        public static HttpWebRequest oCreatePostRequest(string a_sURL, string a_sData)
        {
            return oCreatePostRequest(a_sURL, a_sData, null);
        }
        public static HttpWebRequest oCreatePostRequest(string a_sURL, string a_sData, HttpWebResponse a_oPreviousResponse)
        {
            try
            {
                HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(a_sURL);
                SetRequestGeneralSettings(oRequest);
                MaintainWebPersitence(oRequest, a_oPreviousResponse);
                oRequest.ContentType = "application/x-www-form-urlencoded";
                oRequest.Method = "POST";
                oRequest.KeepAlive = false;
                oRequest.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                oRequest.ProtocolVersion = HttpVersion.Version11;

                // Content length is the UTF-8 byte count, not the character count: "café" has 4
                // characters but 5 bytes.
                byte[] aData = Encoding.UTF8.GetBytes(a_sData);
                oRequest.ContentLength = aData.Length;
                // The body is sent before returning, so the caller only needs GetResponse. Any
                // failure, including a null a_sData, goes to CExceptionsDrain and yields null.
                Stream oStream = oRequest.GetRequestStream();
                oStream.Write(aData, 0, aData.Length);
                oStream.Close();
                return oRequest;
            }
            catch (Exception e)
            {
                CExceptionsDrain.OnException(e);
                return null;
            }
        }

        protected static void SetRequestGeneralSettings(HttpWebRequest a_oRequest)
        {
            // Every request built here gets these headers, presenting itself as a desktop browser
            // with US English.
            a_oRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1;)";
            a_oRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-silverlight, */*";
            a_oRequest.Headers.Add("Accept-Language", "en-us");
        }

        public static string sGetResponseDocument(HttpWebResponse a_oResponse)
        {
            try
            {
                Stream oStream = a_oResponse.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the server declares. A
                // read failure returns an empty string, not null.
                StreamReader oReader = new StreamReader(oStream, Encoding.UTF8);
                string sDocument = oReader.ReadToEnd();
                oReader.Close();
                oStream.Close();
                return sDocument;
            }
            catch (Exception e)
            {
                CExceptionsDrain.OnException(e);
                return string.Empty;
            }
        }

        public static string sGetFinalUri(string a_sUri)
        {
            string sFinalUri = string.Empty;
            HttpWebResponse oResponse = null;
            try
            {
                HttpWebRequest oRequest = oCreateRequest(a_sUri);
                // GetResponse follows redirects by default, so ResponseUri is the address after
                // the last redirect. Any failure leaves the empty string.
                oResponse = (HttpWebResponse)oRequest.GetResponse();
                sFinalUri = oResponse.ResponseUri.AbsoluteUri;
            }
            catch (WebException e)
            {
                CExceptionsDrain.OnException(e);
            }
            catch (Exception e)
            {
                CExceptionsDrain.OnException(e);
            }
            finally
            {
                // Any response that was obtained is closed, which frees its connection.
                if (oResponse != null)
                    oResponse.Close();
            }
            return sFinalUri;
        }
    }
}
