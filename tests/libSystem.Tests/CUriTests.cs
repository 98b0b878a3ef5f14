using System;
using Xunit;

namespace libSystem.Tests
{
	public class CUriTests
	{
		[Fact]
		public void FactoryParsesTheQueryString()
		{
			CUri oUri = CUriFactory.Create("www.example.com/search?q=seo+tools&page=2&flag&x=a=b");

			Assert.Equal("http", oUri.Scheme);
			Assert.Equal("seo+tools", oUri.QueryString["q"]);
			Assert.Equal("2", oUri.QueryString["page"]);
			Assert.Equal("", oUri.QueryString["flag"]);
			Assert.Equal("a=b", oUri.QueryString["x"]);
		}

		[Theory]
		[InlineData("https://example.com/a", "https://example.com/a")]
		[InlineData("example.com/r?u=http://other.org/", "http://example.com/r?u=http://other.org/")]
		public void FactoryAddsHttpOnlyWhenTheUriHasNoSchemeOfItsOwn(string sInput, string sExpected)
		{
			Assert.Equal(sExpected, CUriFactory.Create(sInput).OriginalString);
		}

		[Theory]
		[InlineData("   ")]
		[InlineData("myapp://host.example.com")]
		[InlineData("http://exa mple.com:bad")]
		public void FactoryGivesNullForBlankPortlessOrInvalidUris(string sInput)
		{
			Assert.Null(CUriFactory.Create(sInput));
		}

		[Theory]
		[InlineData("http://a.com/p", "http://a.com/p?k=v")]
		[InlineData("http://a.com/p?", "http://a.com/p?k=v")]
		[InlineData("http://a.com/p?x=1", "http://a.com/p?x=1&k=v")]
		public void AddQueryParameterJoinsWithTheRightSeparator(string sUrl, string sExpected)
		{
			Assert.Equal(sExpected, CUri.AddQueryParameter(sUrl, "k", "v"));
			Assert.Equal(sExpected, CUri2.AddQueryParameter(sUrl, "k", "v"));
		}

		[Fact]
		public void Uri2SplitsACountryCodeDomain()
		{
			CUri2 oUri = new CUri2("Shop.Trademark.CO.UK/Path?Key=Val&empty");

			Assert.Equal(URI_TYPES.DOMAIN, oUri.eUriType);
			Assert.Equal("shop", oUri.sSubdomain);
			Assert.Equal("trademark", oUri.sTrademark);
			Assert.Equal("co", oUri.sCategory);
			Assert.Equal("uk", oUri.sCountryCode);
			Assert.Equal("trademark.co.uk", oUri.sDomainTld);
			Assert.Equal("val", oUri.QueryParameter("KEY"));
			Assert.Equal("", oUri.QueryParameter("empty"));
			Assert.Equal("", oUri.QueryParameter("missing"));
		}

		[Fact]
		public void Uri2SplitsAGenericDomain()
		{
			CUri2 oUri = new CUri2(new Uri("http://a.b.example.com/"));

			Assert.Equal("a.b", oUri.sSubdomain);
			Assert.Equal("example", oUri.sTrademark);
			Assert.Equal("com", oUri.sCategory);
			Assert.Equal("", oUri.sCountryCode);
			Assert.Equal("example.com", oUri.sDomainTld);
		}

		[Theory]
		[InlineData("http://192.168.0.1/x", URI_TYPES.IP, "192.168.0.1")]
		[InlineData("http://localhost/x", URI_TYPES.UNKNOWN, "localhost")]
		public void Uri2KeepsTheWholeAuthorityForIpAndSingleLabelHosts(string sUrl, URI_TYPES eType, string sTrademark)
		{
			CUri2 oUri = new CUri2(sUrl);

			Assert.Equal(eType, oUri.eUriType);
			Assert.Equal(sTrademark, oUri.sTrademark);
		}

		[Theory]
		[InlineData("http://www.site.com/a/b?x=1?y", "http://", "www.site.com", "/a/b", "?x=1?y")]
		[InlineData("ftp://site.com", "ftp://", "site.com", "/", "")]
		[InlineData("site.com/a/b", "http://", "site.com", "/a/b", "")]
		public void csUriSplitsProtocolHostPathAndQuery(string sUri, string sProtocol, string sHost, string sPath, string sQuery)
		{
			csUri oUri = new csUri(sUri);

			Assert.Equal(sProtocol, oUri.sProtocol);
			Assert.Equal(sHost, oUri.sHost);
			Assert.Equal(sPath, oUri.sPath);
			Assert.Equal(sQuery, oUri.sQuery);
			Assert.Equal(sProtocol + sHost + sPath + sQuery, oUri.sFullUri);
		}

		[Fact]
		public void ParseURIGivesThePartsByName()
		{
			PHP.OrderedMap oMap = PHP.URLSupport.ParseURI("https://bob:p:w@example.com:8443/dir/f.php?a=1#top");

			Assert.Equal("https", oMap["scheme"]);
			Assert.Equal("example.com", oMap["host"]);
			Assert.Equal(8443, oMap["port"]);
			Assert.Equal("bob", oMap["user"]);
			Assert.Equal("p:w", oMap["pass"]);
			Assert.Equal("/dir/f.php", oMap["path"]);
			Assert.Equal("?a=1", oMap["query"]);
			Assert.Equal("#top", oMap["fragment"]);
		}

		[Fact]
		public void ParseURIWithoutUserInfoGivesEmptyUserAndPassword()
		{
			PHP.OrderedMap oMap = PHP.URLSupport.ParseURI("http://example.com/");

			Assert.Equal("", oMap["user"]);
			Assert.Equal("", oMap["pass"]);
			Assert.Equal(80, oMap["port"]);
		}
	}
}
