using System.Collections.Specialized;
using System.Net;
using libSystem;
using libSystem.Web.GetResponse;
using Xunit;

namespace Network.Tests
{
	/// <summary>CGetResponse's subscription to a GetResponse campaign.</summary>
	[Collection( "Web" )]
	public class CGetResponseTests
	{
		private CWebFixture m_oFixture = null;

		public CGetResponseTests( CWebFixture a_oFixture ) { m_oFixture = a_oFixture; }

		[Fact]
		public void bSubscribe_SendsTheSubscription()
		{
			bool bDone = CGetResponse.bSubscribe( "widget-news", "Dana", "dana@blue-widgets.example", 7, "127.0.0.1" );

			Assert.True( bDone );
			NameValueCollection oSubscription = m_oFixture.oWeb.oData.oaSubscriptions.Find( delegate( NameValueCollection o ) { return o["email"] == "dana@blue-widgets.example"; } );
			Assert.NotNull( oSubscription );
			Assert.Equal( "widget-news", oSubscription["campaign"] );
			Assert.Equal( "Dana", oSubscription["name"] );
			Assert.Equal( "7", oSubscription["ref"] );
			Assert.Equal( "127.0.0.1", oSubscription["ip"] );
		}

		[Fact]
		public void AServiceThatCannotBeReached_FailsTheSubscriptionAndThePageRank()
		{
			IWebProxy oProxy = WebRequest.DefaultWebProxy;
			// Nothing listens on this port: each fetch fails at once, as it would offline.
			WebRequest.DefaultWebProxy = new WebProxy( "http://127.0.0.1:9/" );
			try
			{
				Assert.False( CGetResponse.bSubscribe( "widget-news", "Lee", "lee@blue-widgets.example", "" ) );
				Assert.Equal( -1, CGoogleUtils.iPageRank( "http://www.blue-widgets.example/" ) );
			}
			finally
			{
				WebRequest.DefaultWebProxy = oProxy;
			}
		}
	}
}
