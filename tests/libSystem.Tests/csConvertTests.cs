using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace libSystem.Tests
{
	public class csConvertTests
	{
		public csConvertTests()
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		}

		[Theory]
		[InlineData("42", 42)]
		[InlineData("-7", -7)]
		[InlineData("1,234", 1234)]
		[InlineData("+12", 12)]
		[InlineData("", 0)]
		[InlineData("12abc", 0)]
		[InlineData("+1a2", 0)]
		[InlineData("99999999999", 0)]
		public void ToInt32ReadsNumericTextAndGivesZeroOtherwise(string sText, int iExpected)
		{
			Assert.Equal(iExpected, csConvert.ToInt32(sText));
		}

		[Fact]
		public void ToInt32OfNullOrDBNullIsZeroAndOfNumbersConverts()
		{
			Assert.Equal(0, csConvert.ToInt32(null));
			Assert.Equal(0, csConvert.ToInt32(DBNull.Value));
			Assert.Equal(4, csConvert.ToInt32(3.7));
		}

		[Theory]
		[InlineData("$1.25", 1.25)]
		[InlineData("", 0)]
		[InlineData("12,500", 12500)]
		public void ToDoubleKeepsDigitsSignAndPoint(string sText, double dExpected)
		{
			Assert.Equal(dExpected, csConvert.ToDouble(sText));
		}

		[Fact]
		public void ToDoubleOfTextWithoutDigitsThrows()
		{
			Assert.Throws<FormatException>(() => csConvert.ToDouble("n/a"));
		}

		[Theory]
		[InlineData("TRUE", true)]
		[InlineData("false", false)]
		public void ToBooleanIgnoresCase(string sText, bool bExpected)
		{
			Assert.Equal(bExpected, csConvert.ToBoolean(sText));
		}

		[Fact]
		public void ToBooleanOfOtherTextThrows()
		{
			Assert.Throws<FormatException>(() => csConvert.ToBoolean("yes"));
		}

		[Fact]
		public void IntArrayRoundTripsThroughCsvText()
		{
			string sCsv = csConvert.sIntArrayToCsvString(new[] { 3, 10, 7 }, '+');

			Assert.Equal("3+10+7", sCsv);
			Assert.Equal(new[] { 3, 10, 7 }, csConvert.iaCsvStringToIntArray(sCsv, '+'));
			Assert.Equal("", csConvert.sIntArrayToCsvString(new int[0]));
		}

		[Fact]
		public void CsvTextKeepsOnlyPositiveNumbers()
		{
			Assert.Equal(new[] { 3, 5 }, csConvert.iaCsvStringToIntArray("3,,0,-2,x,5"));
			Assert.Empty(csConvert.iaCsvStringToIntArray(CAppData.NOT_INITIALIZED));
		}
	}
}
