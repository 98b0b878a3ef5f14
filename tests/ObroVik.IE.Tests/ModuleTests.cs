using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using ObroVik.IE;
using Xunit;

namespace ObroVik.IE.Tests
{
	public class ModuleTests
	{
		[Fact]
		public void SiteSinksEventsConnectsAndLoadsStartupBands()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			int iThread = -1;
			oModule.OnConnect += (oSender, iId) => iThread = iId;
			try
			{
				((IObjectWithSite)oModule).SetSite(oBrowser);
				Assert.Equal(Win32.GetCurrentThreadId(), iThread);
				Assert.Contains(oBrowser.Sinks.ToArray(), o => o is ADXIEWebBrowserEvents);

				TestBrowser.Pump(() => oBrowser.Bands.Count >= 2);
				TestToolbar oToolbar = Assert.Single(oBrowser.Bands.OfType<TestToolbar>());
				Assert.Single(oBrowser.Bands.OfType<TestBar>());
				Assert.Empty(oBrowser.Bands.OfType<TestIdleToolbar>());
				Assert.Same(oToolbar, oModule.Toolbar.ToolBarObj);
				Assert.Null(oModule.IdleToolbar.ToolBarObj);
			}
			finally
			{
				Release(oBrowser, oModule);
			}
		}

		[Fact]
		public void QuitReachesHandlerAndUnadvisesEveryModuleSink()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			bool bQuit = false;
			int iNavigations = 0;
			oModule.OnQuit += () => bQuit = true;
			oModule.BeforeNavigate2 += e => iNavigations++;
			try
			{
				((IObjectWithSite)oModule).SetSite(oBrowser);
				int iModuleSinks = oBrowser.Sinks.Count;
				oBrowser.Quit();

				Assert.True(bQuit);
				Assert.Equal(iModuleSinks, oBrowser.Unadvised);
				oBrowser.Navigate("http://after.example/");
				Assert.Equal(0, iNavigations);
			}
			finally
			{
				Release(oBrowser, oModule);
			}
		}

		[Fact]
		public void MessageAndTabHandlersAreTheOnesCalled()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			ADXIESendMessageEventArgs oMessage = null;
			bool bChanging = false;
			object oChanged = null;
			oModule.OnSendMessage += e => oMessage = e;
			oModule.OnTabChanging += oSender => bChanging = true;
			oModule.OnTabChanged += (oSender, bSuccess) => oChanged = bSuccess;
			try
			{
				((IObjectWithSite)oModule).SetSite(oBrowser);
				Win32.PostMessage(oModule.NativeWindowHandle, 11900u, new IntPtr(7), new IntPtr(9));
				Win32.PostMessage(oModule.NativeWindowHandle, (uint)WM.WM_LASTTAB, IntPtr.Zero, IntPtr.Zero);
				Win32.PostMessage(oModule.NativeWindowHandle, (uint)WM.WM_RIGHTTABCHANGEREQUEST, Marshal.StringToHGlobalUni("News"), new IntPtr(1));
				TestBrowser.Pump(() => oMessage != null && bChanging && oChanged != null);

				Assert.Equal(11900, oMessage.Message);
				Assert.Equal(new IntPtr(7), oMessage.WParam);
				Assert.Equal(new IntPtr(9), oMessage.LParam);
				Assert.True(bChanging);
				Assert.Equal(true, oChanged);
			}
			finally
			{
				Release(oBrowser, oModule);
			}
		}

		[Fact]
		public void ThrowingHandlerGoesToOnErrorAndKeepsTheBrowsersCancel()
		{
			TestBrowser oBrowser = new TestBrowser();
			TestModule oModule = new TestModule();
			ADXIEErrorEventArgs oError = null;
			oModule.BeforeNavigate2 += e => { e.Cancel = true; throw new InvalidOperationException("handler failed"); };
			oModule.OnError += e => { oError = e; e.Handled = true; };
			try
			{
				((IObjectWithSite)oModule).SetSite(oBrowser);
				bool bCancel = oBrowser.Navigate("http://error.example/");

				Assert.False(bCancel);
				Assert.IsType<ADXIEExternalException>(oError.Exception);
				Assert.Equal("handler failed", oError.Exception.InnerException.Message);
			}
			finally
			{
				Release(oBrowser, oModule);
			}
		}

		internal static void Release(TestBrowser oBrowser, ADXIEModule oModule)
		{
			foreach (object oBand in oBrowser.Bands)
				((IObjectWithSite)oBand).SetSite(null);
			((IObjectWithSite)oModule).SetSite(null);
			oModule.Dispose();
		}
	}
}
