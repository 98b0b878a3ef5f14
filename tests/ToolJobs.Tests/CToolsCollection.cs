using IEHost.Tests;
using Xunit;

namespace ToolJobs.Tests
{
	/// <summary>The internet's stand-in, the installed program and the signed-in account of IEHost.Tests.</summary>
	[CollectionDefinition("Tools")]
	public class CToolsCollection : ICollectionFixture<CHostFixture>
	{
	}
}
