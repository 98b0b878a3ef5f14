using System;

namespace libSystem
{
	// **************************************************************************************************
	// csUri
	// **************************************************************************************************
	// Simple URI management class
	public class csUri
	{
		private const string  c_sDefaultProtocol = "http://";

		string m_sProtocol	= string.Empty;
		string m_sHost		= string.Empty;
		string m_sPath		= string.Empty;
		string m_sQuery		= string.Empty;

		public csUri() {}

		public csUri(string a_sUri) { Set(a_sUri); }

		public string sProtocol
		{
			get 
			{
                // Also sets the field, so later reads and sFullUri see the default.
                if (m_sProtocol == string.Empty) m_sProtocol = c_sDefaultProtocol;
				return m_sProtocol;
			}
		}
		
		public string sHost
		{
			get 
			{
				return m_sHost;
			}
		}
		
		public string sPath
		{
			get 
			{
				return m_sPath; 
			}
		}

		public string sQuery
		{
			get 
			{
				return m_sQuery;
			}
		}

		public string sFullUri
		{
			get 
			{
				return sProtocol + sHost + sPath + sQuery;
			}
		}

		public void Set(string a_sUri)
		{
			int i = 0;
			// Everything after the first '?' becomes the query. Extra '?' parts are re-joined with
			// '?', so "a?b?c" gives "?b?c".
			string [] split = a_sUri.Split('?');
			if(split.Length > 1)
			{
				for (i = 1 ; i < split.Length; i++)
					m_sQuery = m_sQuery + "?" + split[i];
			}

			string[] split2 = split[0].Split('/');
			
			if(split[0].IndexOf("://") >= 0)
			{
				m_sProtocol = split2[0] + "//";
				m_sHost = split2[2];
				m_sPath = "/";
				
				for(i = 3; i < split2.Length; i++)
				{
					m_sPath += split2[i];
					if(i < split2.Length - 1)
						m_sPath += "/";
				}
			}
			else
			{
				// Without "://" the first segment is the host: "a.com/x" gives host "a.com" and
				// path "/x". A bare host leaves the path empty.
				m_sProtocol = c_sDefaultProtocol;
				m_sHost = split2[0];
				for(i = 1; i < split2.Length; i++)
				{
					m_sPath = m_sPath + "/" + split2[i];
				}
			}
		}
	}
}
