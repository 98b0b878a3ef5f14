/*
 * Checks whether a string looks like an email address, using one regular expression.
 */
using System;
using System.Text.RegularExpressions;

namespace libSystem
{
	/// <summary>
	/// 
	/// 
	///		String validator that might be usefull for say validating a email address...
	/// 
	/// </summary>
	public class CValidator
	{
		#region Methods to validate String(s)
		/// <summary>
		/// This method will check if the inputEmail is a valid email address
		/// Will also return false if a null string is passed? Why not.
		/// </summary>
		/// <param name="inputEmail">The email to validat!</param>
		/// <returns>true or false</returns>
		public static bool bIsEmail( string inputEmail ) 
		{
			inputEmail = csConvert.sValidString(inputEmail);

			string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}"+
				@"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))"+
				@"([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

			Regex re = new Regex(strRegex);
		
			if ( re.IsMatch( inputEmail ) )
				return true;
			else
				return false;
		}
		#endregion
	}
}
