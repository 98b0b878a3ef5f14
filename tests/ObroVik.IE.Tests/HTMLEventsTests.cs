using ObroVik.IE;
using Xunit;

namespace ObroVik.IE.Tests
{
	public class HTMLEventsTests
	{
		[Fact]
		public void AttachesToTheDocumentAndRelaysItsEventsUntilDisconnected()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			TestHTMLEvents oEvents = new TestHTMLEvents(oModule);
			try
			{
				oEvents.ConnectTo(oBrowser, ADXIEHTMLSupportedEvents.seDocument);
				Assert.True(oBrowser.ClickDocument(null));
				oEvents.bCancel = true;
				Assert.False(oBrowser.ClickDocument(null));
				Assert.Equal(new object[] { "OnClick", "OnClick" }, oEvents.m_aCalls.ToArray());

				oEvents.Disconnect();
				Assert.Equal(1, oBrowser.Unadvised);
				oBrowser.ClickDocument(null);
				Assert.Equal(2, oEvents.m_aCalls.Count);
			}
			finally
			{
				oEvents.Dispose();
				oModule.Dispose();
			}
		}
	}
}
