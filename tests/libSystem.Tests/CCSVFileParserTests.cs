using System;
using Xunit;

namespace libSystem.Tests
{
	public class CCSVFileParserTests
	{
		[Fact]
		public void ParsesTitlesAndUnquotedRows()
		{
			CCSVFileParser oParser = new CCSVFileParser();

			Assert.True(oParser.bParse("name, count\r\napple,3\r\npear , 5\r\n"));

			Assert.Equal(2, oParser.nRows());
			Assert.Equal(2, oParser.nColumns());
			Assert.Equal("count", oParser.sColumnTitle(1));
			Assert.Equal("pear", oParser.sField(1, "name"));
			Assert.Equal("5", oParser.sField(1, 1));
		}

		[Fact]
		public void ReadsBackQuotedLinesWrittenBysCSVLine()
		{
			// Quoted rows are read in the form with a comma after the last field, like the title
			// line's trailing comma; a comma inside quotes stays in its field.
			string sLine = csConvert.sCSVLine("a,b", "c", "d") + ",";
			CCSVFileParser oParser = new CCSVFileParser();

			Assert.True(oParser.bParse("x,y,z,\n" + sLine + "\n"));

			Assert.Equal(new[] { "a,b", "c", "d" }, new[] { oParser.sField(0, 0), oParser.sField(0, 1), oParser.sField(0, 2) });
		}

		[Fact]
		public void TrailingCommaOnTitlesIsDroppedAndShortRowsLeaveNull()
		{
			CCSVFileParser oParser = new CCSVFileParser();

			Assert.True(oParser.bParse("a,b,\n1"));

			Assert.Equal(2, oParser.nColumns());
			Assert.Equal("1", oParser.sField(0, "a"));
			Assert.Null(oParser.sField(0, "b"));
		}

		[Fact]
		public void RowWithMoreFieldsThanTitlesFailsTheParse()
		{
			Assert.False(new CCSVFileParser().bParse("a\n1,2\n"));
		}

		[Theory]
		[InlineData(1, 0)]
		[InlineData(-1, 0)]
		[InlineData(0, 2)]
		[InlineData(0, -1)]
		public void FieldOutsideTheTableThrows(int iRow, int iColumn)
		{
			CCSVFileParser oParser = new CCSVFileParser();
			oParser.bParse("a,b\n1,2\n");

			Assert.Throws<Exception>(() => oParser.sField(iRow, iColumn));
		}

		[Fact]
		public void UnknownTitleThrows()
		{
			CCSVFileParser oParser = new CCSVFileParser();
			oParser.bParse("a,b\n1,2\n");

			Assert.Throws<Exception>(() => oParser.sField(0, "c"));
		}

		[Fact]
		public void sCSVLineQuotesEveryFieldAndDoublesInnerQuotes()
		{
			Assert.Equal("\"a\"\"b\",\"\",\"c,d\"", csConvert.sCSVLine("a\"b", "", "c,d"));
		}
	}
}
