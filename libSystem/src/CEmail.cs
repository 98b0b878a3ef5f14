/*
 * Sends mail through an SMTP server whose host, port and credentials are read from the SMTP_* app
 * settings on every call. The string overload builds a MailMessage and hands it to the message
 * overload. That overload returns true on success, and on a send failure it logs the error and
 * returns false.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Configuration;

namespace libSystem
{
	// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfSystemNetMailSmtpClientClassSendTopic.asp
	
	public class CEmail
	{
		public static bool bSendMail(MailMessage a_oMessage)
		{
			string smtpstring = ConfigurationManager.AppSettings["SMTP_Server"];
			string username   = ConfigurationManager.AppSettings["SMTP_Username"];
			string password   = ConfigurationManager.AppSettings["SMTP_Password"];
			string portString = ConfigurationManager.AppSettings["SMTP_Port"];		
			// This port is used when SMTP_Port is missing, empty or not a valid integer; a parse
			// failure is logged and sending still goes ahead on this port.
			int port	  = 25;

			if ((portString != null)&&
				(portString != string.Empty))
			{
				try
				{
					port = int.Parse(portString);
				}
				catch(Exception e)
				{
					CExceptionsDrain.OnException(e);
					Console.WriteLine("Port Error");					
				}
			}

			SmtpClient oSMTP = new SmtpClient(smtpstring, port);
			NetworkCredential oNetCred = new NetworkCredential(username, password);

			oSMTP.Credentials = oNetCred;

			try
			{
				// we can sent email
				oSMTP.Send(a_oMessage);
				return true;
			}
			catch(Exception e)
			{
				CExceptionsDrain.OnException(e);
				Console.WriteLine(e.ToString());
				return false;
			}
		}

		public static bool bSendMail(string a_sFromAddress, string a_sToAddress, string a_sFromDisplay, 
			string a_sSubject, string a_sBody)
		{
			// Create new email message
			MailAddress oFrom	= new MailAddress(a_sFromAddress, a_sFromDisplay);
			// The addresses are built outside any try block, so a malformed address throws to the
			// caller instead of returning false.
			MailAddress oTo		= new MailAddress(a_sToAddress);
			MailMessage oMessage = new MailMessage(oFrom, oTo);

			oMessage.Subject = a_sSubject;
			oMessage.Body = a_sBody;

			return bSendMail(oMessage);
		}
	}
}
