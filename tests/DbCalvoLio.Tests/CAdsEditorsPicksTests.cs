using System.Text.RegularExpressions;
using Xunit;

namespace DbCalvoLio.Tests
{
	public class CAdsEditorsPicksTests
	{
		private const string mc_sRule = "<tr><td colspan='2'><hr/></td></tr>";
		private const string mc_sBlue = "<span style='font-weight:bold;color:blue;'>";
		private const string mc_sBlack = "</span><br /><span style='color:black;text-decoration:none;'>";

		[Fact]
		public void TheRuleStandsOnlyBetweenTheFirstPickAndTheRest()
		{
			CAds oAds = new CAds();
			oAds.Add(new CAd("1", "First", "", "http://one.example/"));
			Assert.DoesNotContain("<hr/>", oAds.sVerticalAdsBlock());

			oAds.Add(new CAd("2", "Second", "", "http://two.example/"));
			oAds.Add(new CAd("3", "Third", "", "http://three.example/"));
			string sHtml = oAds.sVerticalAdsBlock();

			Assert.Single(Regex.Matches(sHtml, "<hr/>"));
			int iRule = sHtml.IndexOf(mc_sRule);
			Assert.True(sHtml.IndexOf("http://one.example/") < iRule);
			Assert.True(iRule < sHtml.IndexOf("http://two.example/"));
		}

		[Fact]
		public void TitleWrapsAfterTwentyFiveLettersAndLinkAndWordsAreEncoded()
		{
			CAds oAds = new CAds();
			oAds.Add(new CAd("1", "aaaa bbbb cccc dddd eeeee f", "", "http://x.example/?a=1&b='2'"));
			oAds.Add(new CAd("2", "<i>Short</i>", "", "l"));
			oAds.Add(new CAd("3", "Salt & Pepper Mill Set Gift", "", "l"));
			string sHtml = oAds.sVerticalAdsBlock();

			Assert.Contains(mc_sBlue + "aaaa bbbb cccc dddd eeeee " + mc_sBlack + "f </span>", sHtml);
			Assert.Contains(mc_sBlue + "&lt;i&gt;Short&lt;/i&gt; </span>", sHtml);
			Assert.Contains(mc_sBlue + "Salt &amp; Pepper Mill Set " + mc_sBlack + "Gift </span>", sHtml);
			Assert.Contains("href='http://x.example/?a=1&amp;b=&#39;2&#39;'", sHtml);
		}
	}
}
