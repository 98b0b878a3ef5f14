using libSystem;
using Xunit;

namespace libSystem.Tests
{
	public class CCryptoTests
	{
		[Fact]
		public void sEncryptRoundTripsThroughEncryptorAndDecryptor()
		{
			string sCipher = CEncDec.sEncrypt("secret text", "key1");
			Assert.Contains("aRs", sCipher);
			Assert.Equal("secret text", CEncDec.sDecrypt(sCipher, "key1"));
		}
	}
}
