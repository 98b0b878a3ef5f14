using System;
using System.Xml;
using Xunit;

namespace DbCalvoLio.Tests
{
	public class CAdsTests
	{
		private static XmlDocument oLoad(string a_sXml)
		{
			XmlDocument oDoc = new XmlDocument();
			oDoc.LoadXml(a_sXml);
			return oDoc;
		}

		[Fact]
		public void ReadingFindsAdsAtAnyDepthKeepsMissingFieldsEmptyAndRejectsAnAdWithoutProductId()
		{
			CAds oAds = new CAds(oLoad(
				"<Answer><Ad AdProductId='1'><Title>Top</Title><Extra>x</Extra></Ad>" +
				"<Group><Ad AdProductId='2'><Link>http://l.example/</Link></Ad></Group></Answer>"));

			Assert.Equal(2, oAds.iCount);
			Assert.Equal("1,2", oAds.sProductIdsCsv());
			Assert.Equal("Top", oAds[0].sTitle);
			Assert.Equal(string.Empty, oAds[0].sLink);
			Assert.Equal(string.Empty, oAds[1].sTitle);
			Assert.Equal(string.Empty, oAds[1].sDescription);
			Assert.Equal("http://l.example/", oAds[1].sLink);

			Assert.Throws<NullReferenceException>(() => new CAds(oLoad("<Ads><Ad><Title>t</Title></Ad></Ads>")));
		}

		[Fact]
		public void WrittenXmlNumbersAdsFromOneAndReadsBackMarkupAndCDataEnds()
		{
			CAds oAds = new CAds();
			oAds.Add(new CAd("a\"&<b", "Save ]]> now", "<b>bold</b> & more", "http://x.example/?a=1&b=2"));
			oAds.Add(new CAd("2", "Second", "d", "l"));

			XmlDocument oDoc = oLoad(oAds.sXml());
			XmlNodeList oNodes = oDoc.SelectNodes("/Ads/Ad");
			Assert.Equal("2", oDoc.DocumentElement.GetAttribute("Count"));
			Assert.Equal("1", ((XmlElement)oNodes[0]).GetAttribute("Order"));
			Assert.Equal("2", ((XmlElement)oNodes[1]).GetAttribute("Order"));

			CAds oRead = new CAds(oDoc);
			Assert.Equal("a\"&<b", oRead[0].sAdProductId);
			Assert.Equal("Save ]]> now", oRead[0].sTitle);
			Assert.Equal("<b>bold</b> & more", oRead[0].sDescription);
			Assert.Equal("http://x.example/?a=1&b=2", oRead[0].sLink);
			Assert.Equal("Second", oRead[1].sTitle);
		}

		[Fact]
		public void AddingListsKeepsOrderAndTruncateKeepsTheFirstOnes()
		{
			CAds oAds = new CAds();
			Assert.Equal(string.Empty, oAds.sProductIdsCsv());

			CAds oMore = new CAds();
			oMore.Add(new CAd("2", "t2", "", ""));
			oMore.Add(new CAd("3", "t3", "", ""));
			oAds.Add(new CAd("1", "t1", "", ""));
			oAds.Add(oMore);
			Assert.Equal("1,2,3", oAds.sProductIdsCsv());

			oAds.Truncate(5);
			Assert.Equal("1,2,3", oAds.sProductIdsCsv());

			oAds.Truncate(2);
			Assert.Equal("1,2", oAds.sProductIdsCsv());
		}
	}
}
