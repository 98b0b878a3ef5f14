using System;
using System.Collections;
using System.IO;
using Xunit;

namespace libSystem.Tests
{
	public class CFileStorageTests : IDisposable
	{
		private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "libSystemTests_" + Guid.NewGuid().ToString("N"));
		// The storage cuts the last '\' segment off the root and builds '\' paths below it; on
		// Linux those are file names inside m_sDir.
		private readonly string m_sRoot;

		public CFileStorageTests()
		{
			Directory.CreateDirectory(m_sDir);
			m_sRoot = m_sDir + "/www\\site\\";
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		[Fact]
		public void ImageIsWrittenReadAndDeletedById()
		{
			byte[] abData = { 1, 2, 3, 255 };

			Assert.True(CImageStorage.Write(m_sRoot, "12.jpg", abData, "images"));

			Assert.Equal(m_sDir + "/www\\images\\00000\\12.jpg", CImageStorage.GetImageFilename(m_sRoot, "12.jpg", "images"));
			Assert.Equal(abData, CImageStorage.Read(m_sRoot, "12.jpg", "images"));
			Assert.True(CImageStorage.Delete(m_sRoot, "12.jpg", "images"));
			Assert.Null(CImageStorage.Read(m_sRoot, "12.jpg", "images"));
			Assert.False(CImageStorage.Delete(m_sRoot, "12.jpg", "images"));
		}

		[Fact]
		public void ImagesAreGroupedByTenThousandIds()
		{
			CImageStorage.Write(m_sRoot, "123456.png", new byte[] { 9 }, "images");

			Assert.True(File.Exists(m_sDir + "/www\\images\\120000\\123456.png"));
		}

		[Fact]
		public void ReadFallsBackToTheFlatFile()
		{
			string sFlat = m_sDir + "/www\\images\\7.gif";
			File.WriteAllBytes(sFlat, new byte[] { 7 });

			Assert.Equal(new byte[] { 7 }, CImageStorage.Read(m_sRoot, "7.gif", "images"));
			Assert.Equal(sFlat, CImageStorage.GetImageFilename(m_sRoot, "7.gif", "images"));
			Assert.True(CImageStorage.Delete(m_sRoot, "7.gif", "images"));
			Assert.False(File.Exists(sFlat));
		}

		[Fact]
		public void PermalinkUsesTheImagesFolder()
		{
			Assert.Equal("/images/17.png", CImageStorage.GetImagePermalink("17.png"));
		}

		[Fact]
		public void sOpenTextReadsAFileAndGivesEmptyForAMissingOne()
		{
			string sFile = Path.Combine(m_sDir, "a.txt");
			File.WriteAllText(sFile, "line1\nline2");

			Assert.Equal("line1\nline2", csFile.sOpenText(sFile));
			Assert.Equal("", csFile.sOpenText(Path.Combine(m_sDir, "missing.txt")));
		}

		[Fact]
		public void MarshalPacksAndUnpacksAnObjectGraph()
		{
			Hashtable oTable = new Hashtable { { "k", new ArrayList { 1, "two", 3.5 } } };

			Hashtable oBack = (Hashtable)csMarshal.Unpack(csMarshal.Pack(oTable));

			Assert.Equal(new object[] { 1, "two", 3.5 }, ((ArrayList)oBack["k"]).ToArray());
		}

		[Fact]
		public void SimpleDnsAppendsEachNewAliasOnce()
		{
			string sAppPath = Path.Combine(m_sDir, "data");
			string sBoot = sAppPath + "\\boot";
			File.WriteAllText(sBoot, "");

			Assert.True(CSimpleDns.bCreateNewAlias(sAppPath, "www", "site"));
			Assert.False(CSimpleDns.bCreateNewAlias(sAppPath, "www", "other"));
			Assert.True(CSimpleDns.bCreateNewAlias(sAppPath, "WWW", "site"));

			Assert.Equal(new[] { "Primary    www\t\tsite.dns", "Primary    WWW\t\tsite.dns" }, File.ReadAllLines(sBoot));
		}

		[Fact]
		public void SimpleDnsNeedsTheBootFileToExist()
		{
			Assert.Throws<FileNotFoundException>(() => CSimpleDns.bCreateNewAlias(Path.Combine(m_sDir, "data"), "www", "site"));
		}
	}
}
