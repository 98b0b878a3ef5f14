using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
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

		[Fact]
		public void StringEncryptRoundTripsAndIsBase64()
		{
			string sCipher = CEncDec.Encrypt("Grüße, world", "pw");

			Assert.NotEmpty(Convert.FromBase64String(sCipher));
			Assert.Equal("Grüße, world", CEncDec.Decrypt(sCipher, "pw"));
		}

		[Fact]
		public void BytesEncryptRoundTrips()
		{
			byte[] abClear = { 0, 1, 2, 250, 255, 7 };

			byte[] abCipher = CEncDec.Encrypt(abClear, "pw");

			Assert.NotEqual(abClear, abCipher);
			Assert.Equal(abClear, CEncDec.Decrypt(abCipher, "pw"));
		}

		[Fact]
		public void DecryptWithAnotherPasswordFails()
		{
			string sCipher = CEncDec.Encrypt("some longer clear text here", "right");

			Assert.ThrowsAny<CryptographicException>(() => CEncDec.Decrypt(sCipher, "wrong"));
		}

		[Fact]
		public void FileEncryptRoundTrips()
		{
			string sDir = Path.Combine(Path.GetTempPath(), "libSystemTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			try
			{
				string sClear = Path.Combine(sDir, "clear.txt");
				string sCipher = Path.Combine(sDir, "clear.enc");
				string sBack = Path.Combine(sDir, "back.txt");
				// Longer than the 4096-byte buffer, so the copy loop runs more than once.
				string sText = new string('x', 5000) + "end";
				File.WriteAllText(sClear, sText);

				CEncDec.Encrypt(sClear, sCipher, "pw");
				CEncDec.Decrypt(sCipher, sBack, "pw");

				Assert.NotEqual(sText, File.ReadAllText(sCipher));
				Assert.Equal(sText, File.ReadAllText(sBack));
			}
			finally
			{
				Directory.Delete(sDir, true);
			}
		}

		[Fact]
		public void sEncryptUsesAFreshIVEachTime()
		{
			Assert.NotEqual(CEncDec.sEncrypt("same", "key1"), CEncDec.sEncrypt("same", "key1"));
		}

		[Fact]
		public void CCryptoDESRoundTrips()
		{
			CCryptoDES oCrypto = new CCryptoDES();

			string sCipher = oCrypto.EncryptData("k", "p@ss");

			Assert.Equal("p@ss", oCrypto.DecryptData("k", sCipher));
		}

		[Fact]
		public void Base64RoundTrips()
		{
			string sText = "żółć € 漢字";
			string sEncoded = CBase64.sBase64Encode(sText);

			Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes(sText)), sEncoded);
			Assert.Equal(sText, CBase64.sBase64Decode(sEncoded));
		}

		[Fact]
		public void Base64DecodeDropsNulCharacters()
		{
			string sEncoded = Convert.ToBase64String(new byte[] { (byte)'a', 0, (byte)'b' });

			Assert.Equal("ab", CBase64.sBase64Decode(sEncoded));
		}

		[Fact]
		public void Base64DecodeOfInvalidTextThrowsWrapped()
		{
			Exception oEx = Assert.Throws<Exception>(() => CBase64.sBase64Decode("not base64!"));

			Assert.StartsWith("Error in base64Decode", oEx.Message);
		}
	}
}
