using System.Globalization;
using System.Threading;
using Xunit;

namespace libSystem.Tests
{
	public class csTextTests
	{
		public csTextTests()
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		}

		[Theory]
		[InlineData(999, "999")]
		[InlineData(1500, "1K")]
		[InlineData(2500000, "2M")]
		public void ShortNumberFormatUsesKAndM(int iNumber, string sExpected)
		{
			Assert.Equal(sExpected, csText.sNumberFormat(iNumber, "SHORT"));
		}

		[Fact]
		public void OtherNumberFormatIsThePlainNumber()
		{
			Assert.Equal("2500000", csText.sNumberFormat(2500000, "LONG"));
		}

		[Theory]
		[InlineData(0, "0")]
		[InlineData(1234567, "1,234,567")]
		[InlineData(-4321, "-4,321")]
		public void sCommaIntegerGroupsThousands(int iNumber, string sExpected)
		{
			Assert.Equal(sExpected, csText.sCommaInteger(iNumber));
		}

		[Theory]
		[InlineData("About 1,234,567 results", "1234567")]
		[InlineData("Rank 4.5 of 10", "4.5")]
		[InlineData("no digits", "")]
		public void sExtractNumberTakesTheFirstNumber(string sText, string sExpected)
		{
			Assert.Equal(sExpected, csText.sExtractNumber(sText));
		}

		[Fact]
		public void sHtmlToTextTurnsBreaksIntoNewLinesAndDropsTags()
		{
			Assert.Equal("\n\nHello\nWorld", csText.sHtmlToText("<p>Hello<br><b>World</b></p>"));
		}

		[Fact]
		public void GetTopLevelDomainIsTheLastTwoLabelsOfTheHost()
		{
			Assert.Equal("example.com", csText.GetTopLevelDomain("http://a.b.example.com/page"));
		}

		[Fact]
		public void sTextToHtmlTurnsNewLinesIntoBreaks()
		{
			Assert.Equal("a<br>b<br>", csText.sTextToHtml("a\nb\n"));
		}
	}
}
