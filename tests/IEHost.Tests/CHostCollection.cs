using Xunit;

namespace IEHost.Tests
{
	[CollectionDefinition("Host")]
	public class CHostCollection : ICollectionFixture<CHostFixture>
	{
	}
}
