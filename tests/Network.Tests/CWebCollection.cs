using Xunit;

namespace Network.Tests
{
	[CollectionDefinition( "Web" )]
	public class CWebCollection : ICollectionFixture<CWebFixture>
	{
	}
}
