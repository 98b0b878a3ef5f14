using System.Linq;
using Xunit;

namespace TalneBex.Tests
{
	public class AccountQueryTests
	{
		/// <summary>The account's name and password reach the account service over TLS only: the proxy sees no more than the tunnel's host.</summary>
		[Fact]
		public void TheAccountQueryCrossesTheProxyOnlyInsideTls()
		{
			using (CCaptureProxy oWeb = new CCaptureProxy(sUrl => ""))
			{
				CToolbarQueryPlugin oQuery = new CToolbarQueryPlugin(null);
				oQuery.Query("demo@calvolio.example", "demo123");
				oQuery.RunSync();

				Assert.Equal("queries.toolbar.example:443", oWeb.asUrls.Distinct().Single());
			}
		}
	}
}
