using System;
using System.IO;
using System.Text;
using Xunit;

namespace libSystem.Tests
{
	public class csXmlDocumentTests
	{
		private static csXmlDocument oLoad(string a_sXml)
		{
			return new csXmlDocument(new MemoryStream(Encoding.UTF8.GetBytes(a_sXml)));
		}

		[Fact]
		public void BuildsTheElementTreeFromAStream()
		{
			csXmlDocument oDoc = oLoad(
				"<?xml version=\"1.0\"?>\n<Ads Count=\"2\">\n  <Ad ID=\" A1 \">first</Ad>\n  <Ad><![CDATA[<b>second</b>]]></Ad>\n</Ads>");

			csXmlElement oAds = oDoc.Document.SubElements[0];
			Assert.Equal(1, oDoc.Document.SubElements.Count);
			Assert.Equal("ads", oAds.Name);
			Assert.Equal("2", oAds.Attributes["count"].Value);
			Assert.Equal(2, oAds.SubElements.Count);
			Assert.Equal("a1", oAds.SubElements[0].Attributes["id"].Value);
			Assert.Equal("first", oAds.SubElements[0].Text);
			Assert.Equal("<b>second</b>", oAds.SubElements[1].Text);
			Assert.Same(oAds, oAds.SubElements[1].Parent);
			Assert.Equal(1, oAds.SubElements[1].Depth);
			Assert.False(oAds.SubElements[1].HasAttributes);
		}

		[Fact]
		public void MalformedXmlGivesAnEmptyDocument()
		{
			csXmlDocument oDoc = oLoad("<?xml version=\"1.0\"?><a><b></a>");

			Assert.False(oDoc.Document.HasSubElements);
		}

		[Fact]
		public void NodesListAttributesAfterTheirElementAndAWalkStartsAtTheFirst()
		{
			csXmlNodes oNodes = new csXmlNodes(new MemoryStream(Encoding.UTF8.GetBytes("<a x=\"1\" y=\"2\"/>")));

			Assert.Equal(3, oNodes.Count);
			Assert.Equal(new[] { "a", "x", "y" }, new[] { oNodes[0].Name, oNodes[1].Name, oNodes[2].Name });
			Assert.Equal("2", oNodes[2].Value);
			Assert.True(oNodes.Read());
			Assert.Equal("a", oNodes.Node.Name);
			Assert.True(oNodes.Read());
			Assert.Equal("x", oNodes.Node.Name);
			Assert.True(oNodes.Read());
			Assert.False(oNodes.Read());
			Assert.True(oNodes.ReadBack());

			// Without an XML declaration the first node is the root, and the document keeps it.
			csXmlElement oRoot = oLoad("<r><a>text</a></r>").Document.SubElements[0];
			Assert.Equal("r", oRoot.Name);
			Assert.Equal("text", oRoot.SubElements[0].Text);
		}

		[Fact]
		public void ElementsWalkWithTheirCursor()
		{
			csXmlElement oRoot = oLoad("<?xml version=\"1.0\"?><r><a></a><b></b></r>").Document.SubElements[0];
			csXmlElements oChildren = oRoot.SubElements;

			oChildren.CursorFirst();
			string sNames = "";
			while (!oChildren.CursorAtEnd)
			{
				sNames += oChildren.CursorElement.Name;
				oChildren.CursorNext();
			}

			Assert.Equal("ab", sNames);
			Assert.Null(oChildren[2]);
		}
	}
}
