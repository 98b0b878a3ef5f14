using System;
using Xunit;

namespace libSystem.Tests
{
	public class CHtmlElementsTests
	{
		[Theory]
		[InlineData("f1", CHtmlForm.EMethod.e_Get, "<form id='f1' method='get' action='go.aspx'>\n<input/>\n</form>\n")]
		[InlineData("", CHtmlForm.EMethod.e_Post, "<form method='post' action='go.aspx'>\n<input/>\n</form>\n")]
		public void FormWrapsItsHtml(string sID, CHtmlForm.EMethod eMethod, string sExpected)
		{
			CHtmlForm oForm = new CHtmlForm();
			oForm.Set(sID, eMethod, "go.aspx", "<input/>");

			Assert.Equal(sExpected, oForm.sHtmlForm());
		}

		[Fact]
		public void SelectListEscapesOptionsAndMarksSelected()
		{
			CHtmlSelectList oList = new CHtmlSelectList("s1", "country");
			oList.SetParams("class='c'");
			oList.AddItem("us", "U.S.", false);
			oList.AddItem("a&b", "<A & B>", true);

			Assert.Equal(
				"<select id='s1' name='country' class='c'><option value='us'>U.S.</option>" +
				"<option value='a&amp;b' selected='selected'>&lt;A&#160;&amp;&#160;B&gt;</option></select>",
				oList.sHtmlSelect());
		}

		[Fact]
		public void NavigatorLinksItemsWithTheSeparator()
		{
			CHtmlNavigator oNav = new CHtmlNavigator();
			oNav.AddLink("Home", "/");
			oNav.AddLink("Page", "/p");
			oNav.SetInBetweenHtml("|");

			Assert.Equal(
				"<table border='0'><tr>" +
				"<td valign='center'><a  href=\"javascript:window.location.href='/'; return false; \" onclick=\"window.location.href='/'; return false; ; return false;\" >Home</a></td>" +
				"<td valign='center'>&nbsp;|&nbsp;</td>" +
				"<td valign='center'><a  href=\"javascript:window.location.href='/p'; return false; \" onclick=\"window.location.href='/p'; return false; ; return false;\" >Page</a></td>" +
				"</tr></table>",
				oNav.sHtmlNavigator());
		}

		[Fact]
		public void NavigatorItemWithoutTitleThrows()
		{
			CHtmlNavigator oNav = new CHtmlNavigator();
			oNav.AddLink("", "/");

			Assert.Throws<Exception>(() => oNav.sHtmlNavigator());
		}
	}
}
