using System.Reflection;
using ObroVik.IE;
using TalneBex;
using Xunit;

namespace IEHost.Tests
{
	[Collection("Host")]
	public class QuitTests
	{
		[Fact]
		public void ClosingTheWindowRunsTheModulesQuitAndTheToolbarsAbort()
		{
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			IxtaRen.IEModule oModule = (IxtaRen.IEModule)oWindow.oBrowser.aModules[0];
			IEToolbar oToolbar = CHost.oToolbar(oWindow);
			CHost.WaitSignedIn(oWindow);
			// A signed-in user on a results page: the toolbar annotates it, one worker per result and figure.
			oWindow.oBrowser.Navigate("http://www.google.com/search?hl=en&q=blue+widgets");
			object oThreads = oField(oField(oToolbar, "m_oDomManager"), "m_oThreadStorage");
			Assert.NotEqual(0, ((libSystem.CThreadStorage)oThreads).Count);

			oWindow.Close();

			Assert.Equal(0, ((libSystem.CThreadStorage)oThreads).Count);
			Assert.False(ADXIEModule.CurrentInstance.Contains(Win32.GetCurrentThreadId()) && ADXIEModule.CurrentInstance[Win32.GetCurrentThreadId()] == oModule);
		}

		private static object oField(object oObject, string sName)
		{
			return oObject.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oObject);
		}
	}
}
