using Xunit;

namespace libSystem.Tests
{
	public class CValidatorTests
	{
		[Theory]
		[InlineData("john.doe-1@mail.example.com", true)]
		[InlineData("john@localhost", false)]
		[InlineData(null, false)]
		public void bIsEmailAcceptsOnlyAnAddressWithADomain(string sEmail, bool bExpected)
		{
			Assert.Equal(bExpected, CValidator.bIsEmail(sEmail));
		}
	}
}
