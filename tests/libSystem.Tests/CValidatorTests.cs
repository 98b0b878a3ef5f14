using Xunit;

namespace libSystem.Tests
{
	public class CValidatorTests
	{
		[Theory]
		[InlineData("john.doe-1@mail.example.com", true)]
		[InlineData("x@[10.0.0.1]", true)]
		[InlineData("john@localhost", false)]
		[InlineData("john doe@example.com", false)]
		[InlineData("@example.com", false)]
		[InlineData("", false)]
		[InlineData(null, false)]
		public void bIsEmailAcceptsOnlyAddressesWithADomainOrIp(string sEmail, bool bExpected)
		{
			Assert.Equal(bExpected, CValidator.bIsEmail(sEmail));
		}
	}
}
