// Stands in for: a search engine's index entry. One result of a query over the data's sites.
namespace StubWeb
{
	public class CSearchHit
	{
		public string sUrl = string.Empty;
		public string sTitle = string.Empty;
		public string sSnippet = string.Empty;
		public int iRank = 0;
	}
}
