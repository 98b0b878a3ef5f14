/*
 * Defines the reporting contract: an implementer receives either an exception or a plain message,
 * each with a location string and free-form comments.
 */
using System;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Management;

namespace libSystem
{
	//****************************************************************************************************
	public abstract class CExceptionsHandler
	{
		public abstract void OnException(Exception a_oException, string a_sLocation, string a_sComments);
		public abstract void NonExceptionLog(string a_sMessage, string a_sLocation, string a_sComments);
	}
}
