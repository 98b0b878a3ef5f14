using System;
using System.IO;
using System.Reflection;
using CL.Text;
using Xunit;

namespace libSystem.Tests
{
	public class CHtmlTemplateTests : IDisposable
	{
		private readonly string m_sFile = Path.Combine(Path.GetTempPath(), "libSystemTests_" + Guid.NewGuid().ToString("N") + ".html");

		public void Dispose()
		{
			File.Delete(m_sFile);
		}

		private const string TEMPLATE =
			"<html><!--::BLOCK_START-head::--><h1>{TITLE}</h1><!--::BLOCK_END-head::-->\n" +
			"<!--::BLOCK_START-row::--><td>{TITLE}</td><!--::BLOCK_END-row::--></html>";

		[Fact]
		public void TemplateCutsBlocksAndReplacesInEach()
		{
			CHtmlTemplate oTemplate = new CHtmlTemplate(TEMPLATE);

			oTemplate.Replace("{TITLE}", "Stats");

			Assert.Equal("<h1>Stats</h1>", oTemplate.sGetBlockByName("head"));
			Assert.Equal("<td>Stats</td>", oTemplate.sGetBlockByName("row"));
			Assert.Null(oTemplate.sGetBlockByName("foot"));
		}

		[Theory]
		[InlineData("<!--::BLOCK_START-a::-->x<!--::BLOCK_END-b::-->")]
		[InlineData("<!--::BLOCK_START-a::-->x<!--::BLOCK_END-a::--><!--::BLOCK_START-a::-->y<!--::BLOCK_END-a::-->")]
		public void TemplateRejectsMismatchedOrRepeatedBlocks(string sHtml)
		{
			Assert.ThrowsAny<Exception>(() => new CHtmlTemplate(sHtml));
		}

		[Fact]
		public void BlockProviderReadsABlockOfAFile()
		{
			File.WriteAllText(m_sFile, TEMPLATE);

			CHtmlBlockProvider oProvider = new CHtmlBlockProvider(new CFileTextProvider(m_sFile), "row");

			Assert.Equal("<td>{TITLE}</td>", oProvider.sText());
		}

		[Fact]
		public void EmbeddedProviderReadsAResourceFoundByItsShortName()
		{
			Assembly oAssembly = typeof(CThesaurus).Assembly;

			string sName = CEmbeddedFileTextProvider.sFullFileName(oAssembly, "AlphaWords.txt");
			string sText = new CEmbeddedFileTextProvider(oAssembly, sName).sText();

			Assert.Equal("libSystem.Thesaurus.AlphaWords.txt", sName);
			Assert.StartsWith("\"article\",\"essay|piece|story\"", sText);
		}

		[Fact]
		public void EmbeddedProviderNameMatchingSeveralResourcesIsNull()
		{
			Assert.Null(CEmbeddedFileTextProvider.sFullFileName(typeof(CThesaurus).Assembly, ".txt"));
		}

		[Fact]
		public void BuilderCutsBlocksAfterSettingTheTitle()
		{
			File.WriteAllText(m_sFile,
				"<!--HTML_BLOCK_START-top--><b>~~BODY-TITLE~~</b><!--HTML_BLOCK_END-->" +
				"<!--HTML_BLOCK_START-nav-->x<!--HTML_BLOCK_END-nav-->");
			CHtmlBuilder oBuilder = new CHtmlBuilder();
			oBuilder.LoadFile(m_sFile);

			oBuilder.sBodyTitle = "Welcome";

			Assert.Equal("<b>Welcome</b>", oBuilder["top"]);
			Assert.Equal("x", oBuilder["nav"]);
			Assert.Equal("", oBuilder["missing"]);
		}
	}
}
