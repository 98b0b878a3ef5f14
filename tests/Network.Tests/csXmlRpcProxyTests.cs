using libSystem;
using Xunit;

namespace Network.Tests
{
	/// <summary>An XML-RPC call through csXmlRpcProxy, and csWesitesPing over its services.</summary>
	[Collection( "Web" )]
	public class csXmlRpcProxyTests
	{
		private CWebFixture m_oFixture = null;

		public csXmlRpcProxyTests( CWebFixture a_oFixture ) { m_oFixture = a_oFixture; }

		private static csXmlRpcParam oParam( csXmlRpcValue a_oValue )
		{
			csXmlRpcParam oParam = new csXmlRpcParam();
			oParam.Value = a_oValue;
			return oParam;
		}

		[Fact]
		public void Execute_EncodesTheCall_AndDecodesTheReplyStruct()
		{
			csXmlRpcStruct oExtra = new csXmlRpcStruct();
			oExtra.Add( new csXmlRpcStructMember( "tags", new csXmlRpcSimpleValue( "widgets", "string" ) ) );
			oExtra.Add( new csXmlRpcStructMember( "count", new csXmlRpcSimpleValue( "3", "int" ) ) );
			csXmlRpcParams oaParams = new csXmlRpcParams();
			oaParams.Add( oParam( new csXmlRpcSimpleValue( "Widget Blog", "string" ) ) );
			oaParams.Add( oParam( new csXmlRpcSimpleValue( "http://widgetblog.blog-city.com/" ) ) );
			oaParams.Add( oParam( oExtra ) );

			csXmlRpcParams oaReply = csXmlRpcProxy.Execute( "http://rpc.technorati.com/rpc/ping", new csXmlRpcMethod( "weblogUpdates.extendedPing", oaParams ) );

			csXmlRpcStruct oReply = (csXmlRpcStruct)oaReply[0].Value;
			Assert.Equal( 1, oaReply.Count );
			Assert.Equal( 2, oReply.Count );
			Assert.Equal( "0", ( (csXmlRpcSimpleValue)oReply["flerror"].Value ).Value );
			Assert.Equal( "boolean", ( (csXmlRpcSimpleValue)oReply["flerror"].Value ).Type );
			Assert.Equal( "Thanks for the ping, Widget Blog (http://widgetblog.blog-city.com/).", ( (csXmlRpcSimpleValue)oReply["message"].Value ).Value );
			Assert.Contains( "rpc.technorati.com weblogUpdates.extendedPing Widget Blog http://widgetblog.blog-city.com/", m_oFixture.oWeb.oData.oaPings );
		}

		[Fact]
		public void Execute_FaultReply_HasNoParams_AndAnUnreachableServer_GivesNull()
		{
			csXmlRpcParams oaFault = csXmlRpcProxy.Execute( "http://rpc.pingomatic.com", new csXmlRpcMethod( "weblogUpdates.unknown", new csXmlRpcParams() ) );
			csXmlRpcParams oaNone = csXmlRpcProxy.Execute( "http://rpc.nowhere.example/RPC2", new csXmlRpcMethod( "weblogUpdates.ping", new csXmlRpcParams() ) );

			Assert.Equal( 0, oaFault.Count );
			Assert.Null( oaNone );
		}

		[Fact]
		public void Ping_EachService_Succeeds()
		{
			csWesitesPingServices oaServices = new csWesitesPingServices();
			for( int i = 0; i < oaServices.Count; i++ )
			{
				csWesitesPing oPing = new csWesitesPing();
				oPing.Ping( oaServices[i].URL, "Widget Diary", "http://widgetdiary.example/" );

				Assert.True( oPing.Success, oaServices[i].Name + ": " + oPing.Message );
				Assert.Equal( "Thanks for the ping, Widget Diary (http://widgetdiary.example/).", oPing.Message );
			}
			Assert.Equal( oaServices.Count, m_oFixture.oWeb.oData.oaPings.FindAll( delegate( string sPing ) { return sPing.EndsWith( " weblogUpdates.ping Widget Diary http://widgetdiary.example/" ); } ).Count );
		}

		[Fact]
		public void Ping_RefusedOrUnanswered_FailsWithTheMessage()
		{
			csWesitesPing oRefused = new csWesitesPing();
			oRefused.Ping( "http://ping.blo.gs", "Widget Diary", "not a url" );
			csWesitesPing oUnanswered = new csWesitesPing();
			oUnanswered.Ping( "http://ping.nowhere.example/", "Widget Diary", "http://widgetdiary.example/" );

			Assert.False( oRefused.Success );
			Assert.Equal( "The weblog URL not a url is not valid.", oRefused.Message );
			Assert.False( oUnanswered.Success );
			Assert.Equal( "NO XML", oUnanswered.Message );
		}
	}
}
