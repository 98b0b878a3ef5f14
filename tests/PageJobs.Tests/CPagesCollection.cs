using IEHost.Tests;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>The internet's stand-in, the installed program and the signed-in demo account of IEHost.Tests, for every test here.</summary>
	[CollectionDefinition("Pages")]
	public class CPagesCollection : ICollectionFixture<CHostFixture>
	{
	}
}
