/*
 * Downloads an RSS feed when constructed and turns each rss/channel/item element into a csRssItem,
 * exposed through Items. The constructor fetches the text with csHttp.GetDocumentFromUrl and a
 * 10-second timeout, then hands it to Parse_Document. Errors while loading the XML are sent to
 * CExceptionsDrain instead of being thrown, so the object is still constructed.
 */
using System;
using System.Net;
using System.Xml;
using System.IO;

namespace libSystem
{
	public class csRssDocument2
	{
		/// <summary>
		/// The request timeout in milliseconds, that is 10 seconds.
		/// </summary>
		private const int REQUEST_TIMEOUT = 10000;
		/// <summary>
		/// Filled only by Parse_Document; it is empty when the feed could not be loaded.
		/// </summary>
		private csRssItems m_Items = new csRssItems();

		public csRssDocument2 (string url)
		{
			// get page contents from url
			string markup = csHttp.GetDocumentFromUrl(url, REQUEST_TIMEOUT);
            
			// pass it to the XML parser
			Parse_Document(markup);
		}

		/// <summary>
		/// Get xml document from url
		/// </summary>
		private string Get_XML_Content(string url) 
		{
			string xmlContent = null;
			try
			{
				HttpWebRequest objHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				objHttpWebRequest.UserAgent = "User-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; iebar; .NETCLR 1.1.4322)";
				objHttpWebRequest.Accept    = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
				objHttpWebRequest.Headers.Add("Accept-Language:en-us");
				objHttpWebRequest.Timeout = REQUEST_TIMEOUT;
				HttpWebResponse objHttpWebResponse=(HttpWebResponse)objHttpWebRequest.GetResponse();

				StreamReader objStreamReader = null;

				Stream myResponseStream = objHttpWebResponse.GetResponseStream();
				
				if(myResponseStream!=null)
					objStreamReader = new StreamReader(myResponseStream );

				if(objStreamReader!=null)
				{
					xmlContent=objStreamReader.ReadToEnd();

					objStreamReader.Close();
				}
			}
			catch (WebException webEx)
			{
				CExceptionsDrain.OnException(webEx);
				Console.WriteLine("Web Exception on Get_XML_Content(string url)!!!");
				Console.WriteLine(webEx.ToString());
				return null;
			}
			catch(Exception ex)
			{
				CExceptionsDrain.OnException(ex);
				Console.WriteLine(ex.ToString());
				return null;
			}

			return xmlContent;
		}

		/// <summary>
		/// Parses XML RSS content
		/// </summary>
		private void Parse_Document(string content)
		{
			// If the text is not well-formed XML, the error goes to CExceptionsDrain and the
			// method returns with no items added.
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(content);
			}
			catch(Exception ex)	//failed to load document
			{
				CExceptionsDrain.OnException(ex);
				return;
			}

			// This is where we parse the site.
			XmlNodeList newsNodes = doc.SelectNodes("rss/channel/item");

			// Items are added in document order. Title and link are always read, while pubDate and
			// description are copied only when the item has them.
			foreach (XmlNode xn in newsNodes) 
			{
				XmlNode title   = xn.SelectSingleNode("title");
				XmlNode link    = xn.SelectSingleNode("link");
				XmlNode pubDate = xn.SelectSingleNode("pubDate");
				XmlNode desc    = xn.SelectSingleNode("description");

				//Create a new csRssItem that will house each item headline.
				csRssItem headline = new csRssItem();
                
				// then, add them to the new csRssItem
				headline.Title = title.InnerText;
				headline.Link = link.InnerText;
				if (pubDate != null)
					headline.PubDate = pubDate.InnerText;
				if (desc != null)
					headline.Description = desc.InnerText;

				m_Items.Add(headline);
			}
		}

		/// <summary>
		/// Returns the same collection on each call rather than a copy.
		/// </summary>
		public csRssItems Items
		{
			get
			{
				return m_Items;
			}
		}
	}
}
