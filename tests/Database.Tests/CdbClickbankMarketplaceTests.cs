using System;
using DbCalvoLio;
using libSystem;
using Xunit;

namespace Database.Tests
{
	[Collection("database")]
	public class CdbClickbankMarketplaceTests : IDisposable
	{
		private csDatabase m_oDb = null;

		public CdbClickbankMarketplaceTests(CDbServerFixture a_oServer)
		{
			m_oDb = a_oServer.oConnect("clickbank_marketplace");
			AddProduct("golf1", 50.5, "Sports");
			AddProduct("golf2", 80, "Sports");
			AddProduct("diet1", 90, "Health");
			AddProduct("diet2", 10, "Health");
			AddProduct("cash1", 99, "Money");
		}

		public void Dispose()
		{
			m_oDb.Disconnect();
		}

		private void AddProduct(string a_sId, double a_fGravity, string a_sCategory)
		{
			ClickbankMarketplaceRecord oProduct = new ClickbankMarketplaceRecord();
			oProduct.Set(a_sId, "Title " + a_sId, "About " + a_sId, false, a_fGravity, 1.5, 50, 2.5, 0, 0.25, a_sCategory);
			oProduct.Insert(m_oDb);
		}

		private static string sIds(CdbClickbankMarketplace a_oProducts)
		{
			string sResult = string.Empty;
			for (int i = 0; i < a_oProducts.nCount; i++)
				sResult += (i > 0 ? "," : "") + a_oProducts.oRecord(i).sClickbankId;
			return sResult;
		}

		[Fact]
		public void TheTopByGravityInCategoriesTheCategoriesAndProductsByIdsAreRead()
		{
			CdbClickbankMarketplace oProducts = new CdbClickbankMarketplace();
			Assert.True(oProducts.bDBLoadTopByGravity(m_oDb, 2, "Sports", "Health"));
			Assert.Equal("diet1,golf2", sIds(oProducts));
			Assert.Equal(90, oProducts.oRecord(0).fGravity);
			Assert.Equal("Health", oProducts.oRecord(0).sCategory);

			Assert.True(oProducts.bDBLoadCategories(m_oDb));
			string sCategories = string.Empty;
			for (int i = 0; i < oProducts.nCount; i++)
				sCategories += oProducts.oRecord(i).sCategory + ";";
			Assert.Equal("Health;Money;Sports;", sCategories);

			Assert.True(oProducts.bDBLoadByMultipleClickbankId(m_oDb, "golf1,cash1"));
			Assert.Equal(2, oProducts.nCount);
			Assert.Contains("golf1", sIds(oProducts));
			Assert.Contains("cash1", sIds(oProducts));
		}

		[Fact]
		public void WithoutCategoriesTheTopComesFromAllAndQuotesInCategoriesAndIdsDoNoHarm()
		{
			CdbClickbankMarketplace oProducts = new CdbClickbankMarketplace();
			Assert.True(oProducts.bDBLoadTopByGravity(m_oDb, 2));
			Assert.Equal("cash1,diet1", sIds(oProducts));
			Assert.True(oProducts.bDBLoadTopByGravity(m_oDb, 3, new string[0]));
			Assert.Equal("cash1,diet1,golf2", sIds(oProducts));

			AddProduct("kid's", 5, "Kids' Toys");
			Assert.True(oProducts.bDBLoadTopByGravity(m_oDb, 5, "Kids' Toys"));
			Assert.Equal("kid's", sIds(oProducts));
			Assert.False(oProducts.bDBLoadTopByGravity(m_oDb, 5, "x' OR ''='"));
			Assert.True(oProducts.bDBLoadByMultipleClickbankId(m_oDb, "kid's"));
			Assert.Equal("Kids' Toys", oProducts.oRecord(0).sCategory);
			Assert.False(oProducts.bDBLoadByMultipleClickbankId(m_oDb, "x' OR ''='"));
			Assert.True(oProducts.bLoadItemByClickbankId(m_oDb, "diet2"));
			Assert.Equal(10, oProducts.oRecord(0).fGravity);
		}
	}
}
