using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using Xunit;

namespace ToolJobs.Tests
{
	/// <summary>The menu items that open a page in a new browser window.</summary>
	[Collection("Tools")]
	public class MenuPagesTests
	{
		/// <summary>The window the browser opened for sUrl, closed once seen; its address, or null.</summary>
		private static string sOpenedWindow(CBrowserWindow a_oWindow, string a_sUrl)
		{
			string sSeen = null;
			CHost.Pump(() =>
			{
				foreach (CBrowserWindow oOther in Application.OpenForms.OfType<CBrowserWindow>().Where(o => o != a_oWindow).ToArray())
				{
					string sUrl = null;
					CTools.OnItsThread(oOther, () => sUrl = oOther.oBrowser.LocationURL);
					if (sUrl == a_sUrl)
					{
						sSeen = sUrl;
						CTools.OnItsThread(oOther, () => oOther.Close());
					}
				}
				return sSeen != null;
			}, 15);
			return sSeen;
		}

		[Fact]
		public void GoToItemsOpenTheirPagesInANewWindow()
		{
			CBrowserWindow oWindow = CTools.oOpenSignedIn("http://www.blue-widgets.example/");
			try
			{
				CTools.oMenuItem(oWindow, "tsSplitButtonKeywords", "tsmi_Keywords_GoToAdWords").PerformClick();
				Assert.Equal("http://adwords.google.com/", sOpenedWindow(oWindow, "http://adwords.google.com/"));
				CTools.oMenuItem(oWindow, "tsSplitButtonAlexa", "tsmi_AlexaGoToAlexa").PerformClick();
				Assert.Equal("http://alexa.com/data/details/traffic_details/www.blue-widgets.example", sOpenedWindow(oWindow, "http://alexa.com/data/details/traffic_details/www.blue-widgets.example"));
				CTools.oMenuItem(oWindow, "tsSplitButtonWebStats", "tsmi_WebStats_goToHopURL").PerformClick();
				Assert.Equal("http://hopurl.com/", sOpenedWindow(oWindow, "http://hopurl.com/"));
				Assert.Equal("http://www.blue-widgets.example/", oWindow.oBrowser.LocationURL);

			}
			finally
			{
				oWindow.Close();
			}
		}
	}
}
