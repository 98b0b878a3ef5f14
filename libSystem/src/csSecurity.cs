/*
 * Exposes the "session_key" app setting as DefaultSessionKey; it is read on each access and is
 * null when the key is absent.
 */
using System.Security.Cryptography;
using System.Configuration;

namespace libSystem
{
	public class csSecurity
	{
		public csSecurity()
		{
		}

        public static string DefaultSessionKey
        {
            get 
            {
                return ConfigurationManager.AppSettings["session_key"];
            }
        }
	}
}
