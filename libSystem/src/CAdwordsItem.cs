/*
 * Holds one text ad as four strings: title, description, displayed URL and destination URL. Set
 * overwrites all four at once, and the read-only properties return them. Until Set is called, each
 * one is an empty string.
 */
using System.Management;

namespace libSystem
{
	public class CAdwordsItem
	{
		public CAdwordsItem()
		{	
		}


		/// <summary>
		/// Stores the arguments as given, including null.
		/// </summary>
		public void Set(string a_sTitle, string a_sDescription, string a_sDisplayedUrl, string a_sDestinationUrl)
		{
			m_sTitle				= a_sTitle;
			m_sDescription			= a_sDescription;
			m_sDisplayedUrl			= a_sDisplayedUrl;
			m_sDestinationUrl		= a_sDestinationUrl;
		}

		#region PROPERTIES
		public string	sTitle
		{
			get{ return m_sTitle;}
		}

		public string	sDescription
		{
			get{ return m_sDescription;}
		}

		public string	sDisplayedUrl
		{
			get{ return m_sDisplayedUrl;}
		}

		public string	sDestinationUrl
		{
			get{ return m_sDestinationUrl;}
		}

		private string	m_sTitle				= string.Empty;
		private string	m_sDisplayedUrl			= string.Empty;
		private string	m_sDescription			= string.Empty;
		private string	m_sDestinationUrl		= string.Empty;
		#endregion
	}
}
