using System;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace TalneBex
{
	/// <summary>
	/// Google Account Login
	/// </summary>
	public class CAdWordsLogin
	{
		#region private members

		private bool m_bLoggedIn = false;
		private callbackAdWordsLogin m_callbackAdWordsLogin = null;
		private WebBrowser m_oWebBrowser = new WebBrowser();

		#endregion

		public CAdWordsLogin()
		{
			//
			// custom initialization of web browser events
			//
			MyInitializeComponents();
		}

		private void MyInitializeComponents()
		{
			// This is hooked once in the constructor. Each completed navigation, including
			// redirects and frames, runs the handler.
			m_oWebBrowser.DocumentCompleted +=
				new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler( this.WebBrowser_DocumentCompleted );
		}

		#region public properties

		public bool bLoggedIn { get { return m_bLoggedIn; } }

		#endregion

		#region public methods

		public void Request( string a_sEmail, string a_sPassword, callbackAdWordsLogin a_callbackAdWordsLogin )
		{
			//
			// create all variables we need
			//
			m_callbackAdWordsLogin = a_callbackAdWordsLogin;

			//
			// submit data through HTML form
			//
			StringBuilder oForm = new StringBuilder();
			oForm.Append( "service=adwords" );
			oForm.Append( "&Email=" + HttpUtility.UrlEncode( a_sEmail ) );
			oForm.Append( "&Passwd=" + HttpUtility.UrlEncode( a_sPassword ) );

			// The credentials are sent as a urlencoded POST body. ASCII is enough because
			// UrlEncode output is ASCII.
			m_oWebBrowser.Navigate(
				"https://www.google.com/accounts/ServiceLoginBoxAuth",
				"",
				Encoding.ASCII.GetBytes( oForm.ToString() ),
				"Content-Type: application/x-www-form-urlencoded" );
		}

		protected void WebBrowser_DocumentCompleted( object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e )
		{
			// Outcome is judged by the final url. Staying on the auth page means failure, and
			// reaching ManageAccount means success.
			if( m_oWebBrowser.Url.AbsoluteUri == "https://www.google.com/accounts/ServiceLoginBoxAuth" )
			{
				//
				// we still are in this page, must be an error - check for it
				// LoginError
	//			Username and password do not match.
				if( m_oWebBrowser.DocumentText.IndexOf("Username and password do not match") >= 0 )
				{
					// On failure the callback is invoked with bLoggedIn left false.
					m_bLoggedIn = false;

					m_callbackAdWordsLogin( this );
				}
			}
			else if( m_oWebBrowser.Url.AbsoluteUri == "https://www.google.com/accounts/ManageAccount" )
			{
				//
				// login was succesful, extract
				//
				m_bLoggedIn = true;

				// Throws if Request was never called with a non-null callback.
				m_callbackAdWordsLogin( this );
			}
		}

		#endregion

	}
}
