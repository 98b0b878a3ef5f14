using System;
using Microsoft.Win32;
using Xunit;

namespace libSystem.Tests
{
	public class CAppDataTests : IDisposable
	{
		private readonly string m_sAppName = "libSystemTests_" + Guid.NewGuid().ToString("N");

		public void Dispose()
		{
			Registry.CurrentUser.OpenSubKey("Software", true).DeleteSubKeyTree(m_sAppName, false);
		}

		[Fact]
		public void SetValueIsReadBackByANewInstance()
		{
			new CAppData(m_sAppName).SetValue("Server", "example.org");

			Assert.Equal("example.org", new CAppData(m_sAppName).GetValue("Server"));
		}

		[Fact]
		public void UnsetValueReadsAsNotInitializedAndIsStored()
		{
			CAppData oData = new CAppData(m_sAppName);

			Assert.Equal(CAppData.NOT_INITIALIZED, oData.GetValue("Missing"));
			object oStored = Registry.CurrentUser.OpenSubKey("Software\\" + m_sAppName).GetValue("Missing");
			Assert.Equal(CAppData.NOT_INITIALIZED, oStored);
		}

		[Fact]
		public void CryptoValueIsStoredEncryptedAndReadBackPlain()
		{
			new CAppDataCrypto(m_sAppName, "k3y").SetValue("Password", "hunter2");

			string sStored = new CAppData(m_sAppName).GetValue("Password");
			Assert.NotEqual("hunter2", sStored);
			Assert.Equal("hunter2", new CCryptoDES().DecryptData("k3y", sStored));
			Assert.Equal("hunter2", new CAppDataCrypto(m_sAppName, "k3y").GetValue("Password"));
		}

		[Fact]
		public void CryptoUnsetValueThrowsAndLeavesTheEncryptedSentinel()
		{
			// The sentinel is stored through the encrypting SetValue but returned plain, so
			// decrypting it fails; the toolbar's settings catch this and write their default.
			CAppDataCrypto oData = new CAppDataCrypto(m_sAppName, "k3y");

			Assert.Throws<FormatException>(() => oData.GetValue("Password"));
			Assert.Equal(CAppData.NOT_INITIALIZED, oData.GetValue("Password"));
		}
	}
}
