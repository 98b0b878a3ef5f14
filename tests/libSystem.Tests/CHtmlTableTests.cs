using System;
using Xunit;

namespace libSystem.Tests
{
	public class CHtmlTableTests
	{
		private static CHtmlTable oTable(int a_nRows)
		{
			CHtmlTable oTable = new CHtmlTable();
			oTable.SetTableParams("border='0'");
			oTable.SetRowsStyle("R");
			oTable.SetColumnHeadingStyle("H");
			oTable.AddColumn("Keyword", CHtmlTable.EAlign.e_Left);
			oTable.AddColumn("Count", CHtmlTable.EAlign.e_Right, -1, "-", "50px");
			oTable.AddRows(a_nRows);
			return oTable;
		}

		[Fact]
		public void BuildsHeadingsAndRowsWithEmptyReplacement()
		{
			CHtmlTable oT = oTable(1);
			oT.SetFieldValue(0, 0, "seo");

			string sExpected =
				"<table border='0' >\n" +
				"   <tr style='H'>\n" +
				"      <td style='H;text-align:center'>Keyword</td>\n" +
				"      <td style='H;text-align:center;width:50px'>Count</td>\n" +
				"</tr>\n" +
				"   <tr   style='R'>\n" +
				"      <td style='R;text-align:left'>seo</td>\n" +
				"      <td style='R;text-align:right;width:50px'>-</td>\n" +
				"   </tr>\n" +
				"</table>\n";
			Assert.Equal(sExpected, oT.sHtmlTable());
		}

		[Fact]
		public void NumbersInterlacesAndIdsRows()
		{
			CHtmlTable oT = oTable(2);
			oT.ShowColumnHeadings(false);
			oT.SetRowsNumbering(CHtmlTable.ERowsNumbering.e_Number);
			oT.SetInterlaceMode(CHtmlTable.EInterlaceMode.e_Interlaced);
			oT.SetInterlacedRowsStyle("I");
			oT.SetRowIdPrefix("row");
			oT.ShowOnly("0");

			string sHtml = oT.sHtmlTable();

			Assert.Contains("<tr id='row0'   style='R'>\n      <td style='R;width:10px'>1</td>\n      <td style='R;text-align:left'>&nbsp;</td>\n   </tr>", sHtml);
			Assert.Contains("<tr id='row1'   style='I'>\n      <td style='I;width:10px'>2</td>\n", sHtml);
			Assert.DoesNotContain("Count", sHtml);
			Assert.DoesNotContain("Keyword", sHtml);
		}

		[Fact]
		public void ColSpanSkipsTheCoveredColumns()
		{
			CHtmlTable oT = oTable(1);
			oT.SetFieldValue(0, 0, "wide");
			oT.SetFieldColSpan(0, 0, 2);

			string sHtml = oT.sHtmlTable();

			Assert.Contains("<td style='R;text-align:left' colspan='2'>wide</td>\n   </tr>", sHtml);
		}

		[Fact]
		public void HeadingSpansTheNumberAndDataColumnsAndStylesTakeTheFontSize()
		{
			CHtmlTable oT = oTable(0);
			oT.SetTableHeading("Title");
			oT.SetHeadingStyle("T");
			oT.SetFontSize("9px");
			oT.ShowHeadingsOnBottom(true);
			oT.SetRowsNumbering(CHtmlTable.ERowsNumbering.e_Number);

			string sHtml = oT.sHtmlTable();

			Assert.StartsWith("<table border='0' >\n<tr><td align='center' style='T;font-size:9px' colspan='3'>Title</td></tr>\n   <tr style='H;font-size:9px'>", sHtml);
			Assert.Equal(2, sHtml.Split(new[] { "<tr style='H;font-size:9px'>" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void RowOperationsKeepFieldsInPlace()
		{
			CHtmlTable oT = oTable(2);
			oT.SetFieldValue(0, 0, "first");
			oT.SetFieldValue(1, 0, "second");

			oT.InsertRow(1);
			oT.RemoveRow(0);

			Assert.Equal(2, oT.nRows());
			Assert.Equal("", oT.sFieldValue(0, 0));
			Assert.Equal("second", oT.sFieldValue(1, 0));
		}

		[Theory]
		[InlineData(2, 0)]
		[InlineData(-1, 0)]
		[InlineData(0, 2)]
		public void FieldOutsideTheTableThrows(int iRow, int iColumn)
		{
			Assert.Throws<Exception>(() => oTable(2).SetFieldValue(iRow, iColumn, "x"));
		}

		[Theory]
		[InlineData(0, 0)]
		[InlineData(1, 2)]
		public void ColSpanPastTheLastColumnThrows(int iColumn, int iSpan)
		{
			Assert.Throws<Exception>(() => oTable(1).SetFieldColSpan(0, iColumn, iSpan));
		}

		[Theory]
		[InlineData("", 5, "-")]
		[InlineData("H", 0, "-")]
		[InlineData("H", 5, "")]
		public void AddColumnRejectsEmptyHeadingBadLengthOrEmptyReplacement(string sHeading, int iMaxLength, string sEmpty)
		{
			Assert.Throws<Exception>(() => new CHtmlTable().AddColumn(sHeading, CHtmlTable.EAlign.e_Left, iMaxLength, sEmpty, ""));
		}
	}
}
