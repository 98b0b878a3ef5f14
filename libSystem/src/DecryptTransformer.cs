using System.Security.Cryptography;

namespace libSystem
{
	public class DecryptTransformer
	{
		private SymmetricAlgorithm m_oAlgorithm;

		public DecryptTransformer(EncryptionAlgorithm a_eAlgorithm, byte[] a_abIV)
		{
			m_oAlgorithm = Rijndael.Create();
			if (a_abIV != null)
				m_oAlgorithm.IV = a_abIV;
		}

		public void SetSecurityKey(string a_sKey)
		{
			m_oAlgorithm.Key = EncryptEngine.abKey(a_sKey);
		}

		public ICryptoTransform GetCryptoTransform()
		{
			return m_oAlgorithm.CreateDecryptor();
		}
	}
}
