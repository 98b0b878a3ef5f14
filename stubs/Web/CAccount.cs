// Stands in for: the toolbar's account service (its user table). One account, loaded from the
// data file or signed up through ?pg=signup, with what ?pg=query stored for it.
using System;

namespace StubWeb
{
	public class CAccount
	{
		public int iUserId = 0;
		public string sUsername = string.Empty;
		public string sPassword = string.Empty;
		public string sFirstName = string.Empty;
		public string sLastName = string.Empty;
		public string sToolbarId = string.Empty;
		public string sClickbankId = string.Empty;
		public string sAffiliateProductIds = string.Empty;
		public string sUpsellProductId = string.Empty;
		public int iAffiliateRawClicks = 0;
		public int iAffiliateUniqueClicks = 0;
		public int iAffiliateConversion = 0;
		public bool bSponsoredAdEnabled = false;
		public string sSponsoredAdText = string.Empty;
		public string sSponsoredAdLink = string.Empty;
		public int iSponsoredAdStatus = 0;
		public int iSponsoredAdClicks = 0;
		public int iSponsoredAdCreditTier1 = 0;
		public int iSponsoredAdCreditTier2 = 0;
		public string sReferrer = string.Empty;
		public int iLastVersionId = 0;
		public string sLastOs = string.Empty;
		public DateTime dtLastQuery = DateTime.MinValue;
	}
}
