using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalneBex;
using Xunit;

namespace IEHost.Tests
{
	[Collection("Host")]
	public class ContextMenuTests
	{
		[Fact]
		public void RightClickOnASelectionRunsExploreKeywordWithTheSelectedText()
		{
			CBrowserWindow oWindow = CHost.oOpen("http://www.blue-widgets.example/");
			try
			{
				TextBox oPage = oWindow.oPage;
				oPage.Select(oPage.Text.IndexOf("widget supplies"), "widget supplies".Length);
				oWindow.oPageMenu.Show(oPage, new Point(20, 20));
				ToolStripItem oExplore = oWindow.oPageMenu.Items.Cast<ToolStripItem>().Single(o => string.Equals(o.Text, "-> CalvoLio - Explore Keyword...", StringComparison.OrdinalIgnoreCase));
				oWindow.oPageMenu.Close();
				oExplore.PerformClick();

				formKeywordResearch oResearch = Application.OpenForms.OfType<formKeywordResearch>().Single();
				Assert.Equal("widget supplies", oResearch.Controls.Find("textKeyword", true).Single().Text);
				oResearch.Close();
			}
			finally
			{
				oWindow.Close();
			}
		}
	}
}
