using Xunit;

namespace Database.Tests
{
	/// <summary>
	/// Every database test runs in this collection, one at a time, over the one stand-in server.
	/// </summary>
	[CollectionDefinition("database")]
	public class CDbServerCollection : ICollectionFixture<CDbServerFixture>
	{
	}
}
