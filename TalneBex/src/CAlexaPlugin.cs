/*
 * Fetches site statistics for a URL's host from the Alexa data service when Start runs. It parses
 * the XML reply into rank, title, address, creation date, phone, owner and email fields, then
 * passes itself to the callback, and the caller reads the results through the read-only
 * properties. Fields keep their zero or empty defaults for any tag the reply lacks. The callback
 * is skipped when the URL cannot be parsed or when an exception is raised before it.
 */
using System;
using System.Xml;
using libSystem;

namespace TalneBex
{
	/// <summary>
	/// Alexa Plugin
	/// </summary>
	public class CAlexaPlugin : CToolbarPlugin
	{
		#region private members

		/// <summary>
		/// These result fields stay at their defaults until ParseAlexaDataResponse finds the
		/// matching tag, so a caller cannot tell a missing tag from a real zero or empty value.
		/// </summary>
		private int m_iAverageRank = 0;
		private int m_iPreviousRank = 0;
		private string m_sTitle = string.Empty;
		private string m_sAddressStreet = string.Empty;
		private string m_sAddressCity = string.Empty;
		private string m_sAddressState = string.Empty;
		private string m_sAddressZip = string.Empty;
		private string m_sAddressCountry = string.Empty;
		private int m_iCreateYear = 0;
		private int m_iCreateMonth = 0;
		private int m_iCreateDay = 0;
		private string m_sPhone = string.Empty;
		private string m_sOwnerName = string.Empty;
		private string m_sEmail = string.Empty;

		private string m_sUrl = string.Empty;
		private callbackAlexaData m_fnCallback = null;

		#endregion

		#region constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_sUrl"></param>
		/// <param name="a_fnCallback"></param>
		public CAlexaPlugin( string a_sUrl, callbackAlexaData a_fnCallback )
		{
			m_sUrl = a_sUrl;
			m_fnCallback = a_fnCallback;
		}

		#endregion

		#region public properties

		public string sUrl { get { return m_sUrl; } }

		public callbackAlexaData fnCallback { get { return m_fnCallback; } }

		public int iAverageRank { get { return m_iAverageRank; } }

		public int iPreviousRank { get { return m_iPreviousRank; } }

		public string sTitle { get { return m_sTitle; } }

		public string sAddressStreet { get { return m_sAddressStreet; } }

		public string sAddressCity { get { return m_sAddressCity; } }

		public string sAddressState { get { return m_sAddressState; } }

		public string sAddressZip { get { return m_sAddressZip; } }

		public string sAddressCountry { get { return m_sAddressCountry; } }

		public int iCreateYear { get { return m_iCreateYear; } }

		public int iCreateMonth { get { return m_iCreateMonth; } }

		public int iCreateDay { get { return m_iCreateDay; } }

		public string sPhone { get { return m_sPhone; } }

		public string sOwnerName { get { return m_sOwnerName; } }

		public string sEmail { get { return m_sEmail; } }

		#endregion

		#region protected methods

		/// <summary>
		/// Start the thread
		/// </summary>
		protected override void Start()
		{
			try
			{
				//
				// construct Alexa url - note that we use Uri just to sanitize the url a bit
				//
				CUri oUri = CUriFactory.Create( m_sUrl );
				// An unparseable URL ends the run here, and the callback is not called.
				if( oUri == null )
					return;
				// Only the host goes into the query, so a path or query string in m_sUrl does not
				// change the result.
				string sAlexaUrl = "http://data.alexa.com/data?cli=10&dat=snbamz&url=" + oUri.Host;

				//
				// request page
				//
				string sResponse = csHttp.GetDocumentFromUrl( sAlexaUrl );
				// A null response skips parsing but still reaches the callback, which then sees
				// only the defaults.
				if (sResponse != null)
					ParseAlexaDataResponse( sResponse );

				//
				// send the callback
				//
				if( m_fnCallback != null )
					m_fnCallback( this );
			}
			catch( Exception oException )
			{
				CExceptionsDrain.OnException( oException );
			}
		}

		#endregion

		#region private methods

		private void ParseAlexaDataResponse( string a_sResponse )
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, references to external resources such as a DTD in the reply are
			// not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml( a_sResponse );

			XmlNodeList xmlList = null;

			// popularity value
			xmlList = xmlDoc.GetElementsByTagName( "POPULARITY" );
			// Each block reads only the first element with its tag. If that element lacks the
			// named attribute, Value is read on null, the exception reaches Start's catch and the
			// callback is not sent.
			if( xmlList.Count > 0 )
			{
				m_iAverageRank = csConvert.ToInt32( xmlList[0].Attributes["TEXT"].Value );
			}

			// rank
			xmlList = xmlDoc.GetElementsByTagName( "RANK" );
			if( xmlList.Count > 0 )
			{
				m_iPreviousRank = csConvert.ToInt32( xmlList[0].Attributes["DELTA"].Value );
			}

			// title
			xmlList = xmlDoc.GetElementsByTagName( "TITLE" );
			if( xmlList.Count > 0 )
			{
				m_sTitle = Convert.ToString( xmlList[0].Attributes["TEXT"].Value );
			}

			// address
			xmlList = xmlDoc.GetElementsByTagName( "ADDR" );
			if( xmlList.Count > 0 )
			{
				m_sAddressStreet = Convert.ToString( xmlList[0].Attributes["STREET"].Value );
				m_sAddressCity = Convert.ToString( xmlList[0].Attributes["CITY"].Value );
				m_sAddressState = Convert.ToString( xmlList[0].Attributes["STATE"].Value );
				m_sAddressZip = Convert.ToString( xmlList[0].Attributes["ZIP"].Value );
				m_sAddressCountry = Convert.ToString( xmlList[0].Attributes["COUNTRY"].Value );
			}

			// creation date
			xmlList = xmlDoc.GetElementsByTagName( "CREATED" );
			if( xmlList.Count > 0 )
			{
				// Unlike the two ranks, the date parts use Convert.ToInt32, which throws on
				// non-numeric text.
				m_iCreateDay = Convert.ToInt32( xmlList[0].Attributes["DAY"].Value );
				m_iCreateMonth = Convert.ToInt32( xmlList[0].Attributes["MONTH"].Value );
				m_iCreateYear = Convert.ToInt32( xmlList[0].Attributes["YEAR"].Value );
			}

			// phone
			xmlList = xmlDoc.GetElementsByTagName( "PHONE" );
			if( xmlList.Count > 0 )
			{
				m_sPhone = Convert.ToString( xmlList[0].Attributes["NUMBER"].Value );
			}

			// owner
			xmlList = xmlDoc.GetElementsByTagName( "OWNER" );
			if( xmlList.Count > 0 )
			{
				m_sOwnerName = Convert.ToString( xmlList[0].Attributes["NAME"].Value );
			}

			// email
			xmlList = xmlDoc.GetElementsByTagName( "EMAIL" );
			if( xmlList.Count > 0 )
			{
				// A value with no '@', such as a bare host name, is cleared by the check below and
				// ends up empty.
				m_sEmail = Convert.ToString( xmlList[0].Attributes["ADDR"].Value );

				// bullet proof a bit since sometimes the WHOIS information tags
				// the homepage URL using the EMAIL delimited
				if( m_sEmail.IndexOf( '@' ) < 0 )
					m_sEmail = string.Empty;
			}
		}

		#endregion
	}
}
