using System.Security.Cryptography;
using System.Text;

namespace libSystem
{
	public class EncryptEngine
	{
		private SymmetricAlgorithm m_oAlgorithm;

		public EncryptEngine(EncryptionAlgorithm a_eAlgorithm, string a_sKey)
		{
			m_oAlgorithm = Rijndael.Create();
			m_oAlgorithm.Key = abKey(a_sKey);
		}

		public byte[] Vector
		{
			get { return m_oAlgorithm.IV; }
		}

		public ICryptoTransform GetCryptTransform()
		{
			return m_oAlgorithm.CreateEncryptor();
		}

		internal static byte[] abKey(string a_sKey)
		{
			using (SHA256 oHash = SHA256.Create())
				return oHash.ComputeHash(Encoding.UTF8.GetBytes(a_sKey));
		}
	}
}
