using System;
using System.IO;
using Xunit;

namespace libSystem.Tests
{
	public class CThesaurusTests : IDisposable
	{
		private readonly string m_sFile = Path.Combine(Path.GetTempPath(), "libSystemTests_" + Guid.NewGuid().ToString("N") + ".txt");

		public void Dispose()
		{
			File.Delete(m_sFile);
		}

		[Fact]
		public void Thesaurus2AnswersSynonymsFromItsEmbeddedData()
		{
			CThesaurus2 oThesaurus = new CThesaurus2();

			Assert.Equal(new[] { "essay", "piece", "story" }, oThesaurus["article"]);
		}

		[Fact]
		public void ThesaurusAnswersSynonymsFromItsEmbeddedData()
		{
			CThesaurus oThesaurus = new CThesaurus();

			Assert.Equal(new[] { "large", "huge", "vast" }, oThesaurus.oDictionary["big"]);
		}

		[Fact]
		public void Thesaurus2SkipsWordsOfThreeLettersOrLess()
		{
			Assert.False(new CThesaurus2().ContainsKey("big"));
		}

		[Fact]
		public void AppendedFileMergesTrimmedNewSynonymsWithoutDuplicates()
		{
			File.WriteAllLines(m_sFile, new[] { "\"article\",\"piece| paper |\"", "no comma here" });
			CThesaurus2 oThesaurus2 = new CThesaurus2();
			CThesaurus oThesaurus = new CThesaurus();

			oThesaurus2.AppendDictionary(m_sFile);
			oThesaurus.AppendDictionary(m_sFile);

			string[] saExpected = { "essay", "piece", "story", "paper" };
			Assert.Equal(saExpected, oThesaurus2["article"]);
			Assert.Equal(saExpected, oThesaurus.oDictionary["article"]);
		}

		[Fact]
		public void LoadsOnlyTheGivenFile()
		{
			File.WriteAllLines(m_sFile, new[] { "\"quick\",\"fast|rapid\",\"ignored\"" });

			CThesaurus2 oThesaurus = new CThesaurus2(m_sFile);

			Assert.Single(oThesaurus);
			Assert.Equal(new[] { "fast", "rapid" }, oThesaurus["quick"]);
		}
	}
}
