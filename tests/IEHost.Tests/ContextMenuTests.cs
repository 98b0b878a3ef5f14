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
				// The user selects the words, right-clicks them and chooses the module's item.
				TextBox oPage = oWindow.oPage;
				int iStart = oPage.Text.IndexOf("widget supplies");
				oPage.Select(iStart, "widget supplies".Length);
				CHost.Click(oPage, oPage.GetPositionFromCharIndex(iStart + 3), 3);
				CHost.Pump(() => oWindow.oPageMenu.Visible, 5);
				ToolStripItem oExplore = oWindow.oPageMenu.Items.Cast<ToolStripItem>().Single(o => string.Equals(o.Text, "-> CalvoLio - Explore Keyword...", StringComparison.OrdinalIgnoreCase));
				CHost.Click(oWindow.oPageMenu, new Point(oExplore.Bounds.X + 20, oExplore.Bounds.Y + oExplore.Height / 2));
				CHost.Pump(() => Application.OpenForms.OfType<formKeywordResearch>().Any(), 5);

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
