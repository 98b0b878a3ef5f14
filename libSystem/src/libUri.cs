/*
 * Turns loose address text into a parsed Uri subclass that exposes its query string as name/value
 * pairs. CUriFactory.Create adds an http scheme when one is needed and returns null instead of
 * throwing. CUri parses its query once, in the constructor, and the static AddQueryParameter
 * appends one pair to a URL string.
 */
using System;
using System.Collections.Specialized;

namespace libSystem
{
	public class CUriFactory
	{
		public static CUri Create(string a_sUri)
		{
			if (a_sUri.Trim().Length == 0)
				return null;
			try
			{
				int int_colon_inx = a_sUri.IndexOf("://");
				if (int_colon_inx == -1)
				{
					a_sUri = "http://" + a_sUri;
				}
				else
				{
					int dot_inx = a_sUri.IndexOf('.');
					if (dot_inx >= 0 && dot_inx < int_colon_inx)
					{
						a_sUri = "http://" + a_sUri;
					}
				}
				CUri oUri = new CUri(a_sUri);
				// Port -1 means the scheme has no known port, and such addresses give null.
				if (oUri.Port == -1)
				{
					return null;
				}
				else
					return oUri;
			}
			catch
			{
				return null;
			}
		}
	}

	public class CUri : System.Uri
	{
		private NameValueCollection m_oQueryParams = new NameValueCollection();
		public CUri(string a_sUri) : base(a_sUri)
		{
			ParseQueryParams();
		}
		private void ParseQueryParams()
		{
			//do query string parsing
			if (this.Query.Length == 0)
				return;

			// Uri.Query starts with '?', which is dropped before splitting.
			string qry = this.Query.Remove(0, 1);

			string[] pairs = qry.Split(new char[]{'&'});

			foreach (string pair in pairs)
			{
				// Splitting at the first '=' only keeps the rest in the value: a=b=c gives key a
				// and value b=c.
				string [] nam_val = pair.Split(new char[1]{'='}, 2);
				if (nam_val.Length == 1)
					m_oQueryParams.Add(nam_val[0], "");
				else
					m_oQueryParams.Add(nam_val[0], nam_val[1]);
			}
		}
		
		public NameValueCollection QueryString
		{
			get{return m_oQueryParams;}
		}
		
		///<summary>
		///This method checks for correct query string format before appending</summary>
		///
		public static string AddQueryParameter(string a_sUrl, string a_sQueryParam, string a_sQueryValue)
		{
			int quest_inx = a_sUrl.IndexOf('?');
			if (quest_inx < 0) 
			{
				//if query string doesn't start yet and there two are two options
				//a_sUrl doesn't end with ? - add it: a_sUrl?query=value
				//or we will add it afterwards
				a_sUrl = a_sUrl + "?" + a_sQueryParam + "=" + a_sQueryValue;
			} 
			else if (quest_inx == a_sUrl.Length-1)
			{
				//query string has started and a_sUrl ends with ? = just add query
				a_sUrl = a_sUrl + a_sQueryParam + "=" + a_sQueryValue;
			}
			else 
			{
				//query has started but a_sUrl doesn't end with it: add query
				a_sUrl = a_sUrl + "&" + a_sQueryParam + "=" + a_sQueryValue;
			}
			return a_sUrl;
		}
	}
}
