/*
 * Builds the HTML for a button element from its text and from optional id, name and onclick
 * values. These values are set by the constructor or by the setters.
 */
using System.Management;
using System.Text;

namespace libSystem
{
	public class CHtmlButton
	{
		public CHtmlButton()
		{
		}


		public CHtmlButton( string a_sText, string a_sOnClick )
		{
			m_sText = a_sText;
			m_sOnClick = a_sOnClick;
		}


		public void SetText( string a_sText )
		{
			m_sText = a_sText;
		}


		public void SetOnClick( string a_sOnClick )
		{
			m_sOnClick = a_sOnClick;
		}


		public void SetId( string a_sId )
		{
			m_sId = a_sId;
		}


		public void SetName( string a_sName )
		{
			m_sName = a_sName;
		}


		public string sButtonHtml()
		{
			StringBuilder oBuilder = new StringBuilder();
			
			oBuilder.Append( "<button" );

			// Each attribute is written only when it is non-null and non-empty, so a button with
			// nothing set renders as "<button></button>".
			if( m_sId != null && m_sId != string.Empty )
			{
				oBuilder.Append( " id=\"" + m_sId + "\"" );
			}

			if( m_sName != null && m_sName != string.Empty )
			{
				oBuilder.Append( " name=\"" + m_sName + "\"" );
			}

			if( m_sOnClick != null && m_sOnClick != string.Empty )
			{
				oBuilder.Append( " onclick=\"" + m_sOnClick + "\"" );
			}

			// The text and all attribute values are inserted verbatim.
			oBuilder.Append( ">" + m_sText + "</button>" );

			return oBuilder.ToString();
		}


		private string m_sId = string.Empty;
		private string m_sName = string.Empty;
		private string m_sText = string.Empty;
		private string m_sOnClick = string.Empty;
	}
}
