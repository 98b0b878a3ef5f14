using System;
using DbCalvoLio;
using libSystem;

namespace Database.Tests
{
	/// <summary>
	/// Rows the tests add through 004's record classes.
	/// </summary>
	public static class CDbRows
	{
		public static UsersRecord oAddUser(csDatabase a_oDb, string a_sUsername, string a_sPassword, int a_iReferrerUserId, string a_sLastLoginIp)
		{
			UsersRecord oUser = new UsersRecord();
			oUser.Set("tb-" + a_sUsername, 1, "First " + a_sUsername, "Last", a_sUsername, a_sPassword, true, a_iReferrerUserId, 0, 0,
				"code", "Windows XP", "IE 7", "10.0.0.1", new DateTime(2008, 1, 2, 3, 4, 5), a_sLastLoginIp, new DateTime(2008, 2, 3), "cb-" + a_sUsername, "p1,p2", "up");
			oUser.Insert(a_oDb);
			return oUser;
		}

		public static UserSponsoredAdsRecord oAddAd(csDatabase a_oDb, int a_iUserId, bool a_bEnabled, CUserSponsoredAd.AD_STATUS a_eStatus, int a_iClicks, DateTime a_dLastClickTime, int a_iCreditTier1, int a_iCreditTier2)
		{
			UserSponsoredAdsRecord oAd = new UserSponsoredAdsRecord();
			oAd.Set(a_iUserId, a_bEnabled, "Ad of " + a_iUserId, "http://ad" + a_iUserId + ".example/", new DateTime(2008, 1, 1), (int)a_eStatus, a_iClicks, a_dLastClickTime, a_iCreditTier1, a_iCreditTier2);
			oAd.Insert(a_oDb);
			return oAd;
		}
	}
}
