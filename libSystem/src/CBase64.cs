/*
 * Converts strings to and from Base64 using UTF-8 bytes. Both directions report any failure to
 * CExceptionsDrain and then rethrow it, wrapped in a new exception whose message carries the
 * original one.
 */
using System;
using System.Text;
using System.Windows;

namespace libSystem
{
	/// <summary>
	/// Summary description for CBase64.
	/// </summary>
	public class CBase64
	{
		public static string sBase64Encode(string data)
		{
			try
			{
				byte[] encData = new byte[data.Length];
				encData = System.Text.Encoding.UTF8.GetBytes(data);
				string encodedData = Convert.ToBase64String(encData);
				return encodedData;
			}
			catch(System.Exception e)
			{
                CExceptionsDrain.OnException(e);
                throw new System.Exception("Error in base64Encode" + e.Message);
			}		
		}


		public static string sBase64Decode(string data)
		{
			try
			{
				System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
				System.Text.Decoder utf8Decode = encoder.GetDecoder();
				// Text that is not valid Base64 throws FormatException here, which the catch below
				// reports and wraps.
				byte[] todecode_byte = Convert.FromBase64String(data);
				int charCount = utf8Decode.GetCharCount(todecode_byte,0,todecode_byte.Length);
				char[] decoded_char = new char[charCount];
				utf8Decode.GetChars(todecode_byte,0,todecode_byte.Length, decoded_char,0);
				string result = new String(decoded_char);

                // Every NUL character is removed from the decoded text, so embedded zero bytes
                // never reach the caller; decoded "ab" followed by a NUL returns "ab".
                result = result.Replace("\0", "");

				return result;
			}
			catch(System.Exception e)
			{
                CExceptionsDrain.OnException(e);
                throw new System.Exception("Error in base64Decode" + e.Message);
			}
		}		
	}
}
