/*
 * Splits a URL's host into subdomain, trademark, category and country code, and classifies the
 * address as IP, DOMAIN or UNKNOWN. Query parameters can be looked up by lowercased key, and other
 * URL properties pass through from a wrapped System.Uri. Both constructors build that Uri and then
 * call CUriParse, which fills the fields; any failure leaves the type UNKNOWN and the parts empty.
 */
using System;
using System.Collections.Generic;

namespace libSystem
{
	public enum URI_TYPES {UNKNOWN, IP, DOMAIN};
	public class CUri2
	{
		private URI_TYPES							m_eUriType				= URI_TYPES.UNKNOWN;

		private string								m_sSubdomain			= string.Empty;
		private string								m_sTrademark			= string.Empty;
		private string								m_sCategory				= string.Empty;
		private string								m_sCountryCode			= string.Empty;
		private Dictionary<string, string>			m_oQueryParameters		= new Dictionary<string,string>();
		private Uri									m_oUri					= null;

		public CUri2(Uri a_oUri)
		{
			try
			{
				// Only the original text is reused, so the string is parsed again; failures here
				// are not passed to CExceptionsDrain, unlike in the string constructor.
				m_oUri = new Uri(a_oUri.OriginalString);
				CUriParse();
			}
			catch (Exception)
			{
				m_eUriType	= URI_TYPES.UNKNOWN;
			}
		}
		public CUri2(string a_sUrl)
		{
			try
			{
				//first downcase whole thin - Urls get dowmcased anyway!!!
				string sLowerCaseUrl= a_sUrl.ToLower();

				//make sure there is scheme
				//if 1st '.' after max 5 characters !=then add a scheme
				int indx = sLowerCaseUrl.IndexOf("://");
				if (indx < 0 || indx > 5)
				{
					sLowerCaseUrl = "http://" + sLowerCaseUrl;
				}

				m_oUri = new Uri(sLowerCaseUrl);
				CUriParse();
			}
			catch (Exception ex)
			{
				CExceptionsDrain.OnException(ex);
				m_eUriType	= URI_TYPES.UNKNOWN;
			}
		}
		
		public URI_TYPES eUriType
		{
			get { return m_eUriType; }
		}
		public string sSubdomain
		{
			get{return m_sSubdomain;}
		}
		public string sTrademark
		{
			get{return m_sTrademark;}
		}
		public string sCategory
		{
			get{return m_sCategory;}
		}
		public string sCountryCode
		{
			get{return m_sCountryCode;}
		}
		public string sDomainTld
		{
			get
			{ 
				// Rebuilds the registered domain, for example trademark.co.uk, or trademark.com
				// when there is no country code.
				string sDomainTld = sTrademark + '.' + sCategory;
				if (sCountryCode != string.Empty)
					sDomainTld = sDomainTld + '.' + sCountryCode;
				return sDomainTld;
			}
		}
		public string QueryParameter(string a_sKey)
		{
			a_sKey = a_sKey.ToLower(); //key is lowdercased in CUri as well
			if (m_oQueryParameters.ContainsKey(a_sKey))
				return m_oQueryParameters[a_sKey];
			return string.Empty;
		}

		public int Port
		{
			get { return m_oUri.Port; }
		}
		public string Authority
		{
			get { return m_oUri.Authority; }
		}
		public string Query
		{
			get { return m_oUri.Query; }
		}
		public string AbsoluteUri
		{
			get { return m_oUri.AbsoluteUri; }
		}
		public string AbsolutePath
		{
			get { return m_oUri.AbsolutePath; }
		}
		public string Host
		{
			get { return m_oUri.Host; }
		}
		public string Scheme
		{
			get { return m_oUri.Scheme; }
		}

		private void CUriParse()
		{
			// A negative port leaves every part empty and the type UNKNOWN.
			if (this.Port < 0)
				return;
			int iShift = 0;
			string sAuthority = this.Host;
			string[] sParts = sAuthority.Split(new char[]{'.'});
			// A single-label host such as localhost keeps the whole authority as its trademark,
			// and its query is not parsed.
			if (sParts.Length < 2) 
			{
				m_eUriType = URI_TYPES.UNKNOWN;
				m_sTrademark = this.Authority;
			} 
			else 
			{
				// http://www.trademark.co.uk/pathtofile.ext?params
				if (!csText.IsDigits(sParts[sParts.Length -1])) 
				{
					m_eUriType = URI_TYPES.DOMAIN;
					if (sParts[sParts.Length-1].Length == 2 && sParts.Length > 2) 
						iShift = 3;
					if (sParts[sParts.Length- 1].Length >= 3 || sParts.Length == 2)
						iShift = 2;
					if (iShift == 3)
						m_sCountryCode = sParts[sParts.Length - 1];
					m_sCategory = sParts[sParts.Length - (iShift - 1)];
					m_sTrademark = sParts[sParts.Length - iShift];
					if (sParts.Length > iShift) 
					{
						int len = sParts.Length - iShift;
						for (int i = 0; i < len; i++) 
						{
							m_sSubdomain += sParts[i];
							if (i < len - 1)
								m_sSubdomain += ".";
						}
					}
				} 
				else 
				{
					// A numeric last label marks an IP address; the trademark is then the
					// authority, which includes any non-default port.
					m_eUriType = URI_TYPES.IP;
					m_sTrademark = this.Authority;
				}

				if (Query.Length > 0) 
				{
					string sQuery = this.Query.Remove(0, 1);
					string[] pairs = sQuery.Split(new char[]{'&'});

					for (int i = 0; i < pairs.Length; i++) 
					{
						if (pairs[i].Length > 0) 
						{
							// Keys are lowercased and a repeated key keeps its last value.
							// Splitting on every '=' keeps only the text between the first and
							// second '=' as the value.
							string[] nam_val = pairs[i].Split(new char[]{'='});
							if (nam_val.Length == 1) 
								m_oQueryParameters[nam_val[0].ToLower()] = "";
							else 
								m_oQueryParameters[nam_val[0].ToLower()] = nam_val[1];
						}
					}
				}
			}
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
			// Behaves the same as CUri.AddQueryParameter: page.aspx gives page.aspx?k=v, and
			// page.aspx?a=1 gives page.aspx?a=1&k=v.
			return a_sUrl;
		}
	}
}
