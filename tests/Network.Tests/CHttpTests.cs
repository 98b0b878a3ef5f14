using System;
using System.Net;
using libSystem.Web2;
using Xunit;

namespace Network.Tests
{
	/// <summary>Web2.CHttp's request chains (cookies, Referer) and its final URI after redirects.</summary>
	[Collection( "Web" )]
	public class CHttpTests
	{
		private const string ACCOUNT_SERVICE = "http://toolbarqueries.calvolio.com/";
		private CWebFixture m_oFixture = null;

		public CHttpTests( CWebFixture a_oFixture ) { m_oFixture = a_oFixture; }

		[Fact]
		public void ChainedRequests_CarryTheReferer_AndTheCookiesOfThePreviousResponse()
		{
			HttpWebResponse oPage = (HttpWebResponse)CHttp.oCreateRequest( "http://www.calvolio.com/toolbar" ).GetResponse();
			HttpWebRequest oSetReferrer = CHttp.oCreatePostRequest( ACCOUNT_SERVICE, "pg=set_referrer&username=lee%40widgets.example&password=widgets", oPage );
			HttpWebResponse oReferrerSet = (HttpWebResponse)oSetReferrer.GetResponse();
			string sAnswer = CHttp.sGetResponseDocument( oReferrerSet );
			HttpWebRequest oNext = CHttp.oCreateRequest( ACCOUNT_SERVICE + "?pg=query", oReferrerSet );
			oPage.Close();

			Assert.Contains( "Referrer of lee@widgets.example: http://www.calvolio.com/toolbar", sAnswer );
			Assert.Equal( "http://www.calvolio.com/toolbar", m_oFixture.oWeb.oData.oAccount( "lee@widgets.example" ).sReferrer );
			Assert.Equal( ACCOUNT_SERVICE, oNext.Referer );
			Assert.Equal( "referrer=1002", oNext.CookieContainer.GetCookieHeader( new Uri( ACCOUNT_SERVICE ) ) );
		}

		[Fact]
		public void sGetFinalUri_FollowsTheRedirects()
		{
			string sFinal = CHttp.sGetFinalUri( "http://danamoss.kwgold.hop.clickbank.net/" );

			Assert.Equal( "http://www.keyword-goldmine.example/?hop=danamoss", sFinal );
		}

		[Fact]
		public void sGetFinalUri_ErrorStatus_GivesEmpty()
		{
			Assert.Equal( string.Empty, CHttp.sGetFinalUri( "http://danamoss.nosuchproduct.hop.clickbank.net/" ) );
		}
	}
}
