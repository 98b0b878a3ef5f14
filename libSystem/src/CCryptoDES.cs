namespace libSystem
{
	public class CCryptoDES
	{
		public string EncryptData(string a_sKey, string a_sPlainText)
		{
			return CEncDec.Encrypt(a_sPlainText, a_sKey);
		}

		public string DecryptData(string a_sKey, string a_sCipherText)
		{
			return CEncDec.Decrypt(a_sCipherText, a_sKey);
		}
	}
}
