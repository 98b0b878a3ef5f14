/*
 * Loads user sponsored ad rows, either for a single user or as the next batch of ads that can be
 * shown.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using libSystem;

public class CdbUserSponsoredAds : CDbRecordset
{
	public CdbUserSponsoredAds() : base( DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds)
	{
	}

    public bool bLoadUserSponsoredAdsByUserId(csDatabase a_oConnection,int a_iUserId)
    {
        DbCalvoLio.UserSponsoredAds oUserSponsoredAds = DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds;

        // The user id is an int, so it is appended as plain digits.
        string sWhere = oUserSponsoredAds.f_UserId + "=" + a_iUserId.ToString();

        return bGetWhere(a_oConnection, sWhere, oUserSponsoredAds.f_UserId);
  }

 /// <summary>
/// Will return Sponsored ads sotred on DB
/// Return records ordered by last click time
 /// </summary>
/// <param name="a_oConnection"></param>
/// <param name="a_iCount"></param>
/// <returns></returns>
    public bool bLoadNextSponsoredAds(csDatabase a_oConnection,int a_iCount)
    {
        DbCalvoLio.UserSponsoredAds oUserSponsoredAds = DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds;

        // An ad qualifies when it is enabled, approved and still under its credit limit. With tier
        // 1 = 5 and tier 2 = 3, 7 clicks qualify but 8 do not. The least recently clicked ads come
        // first, so repeated loads rotate through the ads.
        string sSelect =  "SELECT TOP(" + a_iCount.ToString()
            + ") * FROM " + oUserSponsoredAds.sName()
            + " WHERE " + oUserSponsoredAds.f_AdEnabled + "=1 "
            + " AND " + oUserSponsoredAds.f_Status + "=" + ((int)CUserSponsoredAd.AD_STATUS.APPROVED).ToString()
            + " AND " + oUserSponsoredAds.f_Clicks + "<" + oUserSponsoredAds.f_CreditTier1 + "+" +oUserSponsoredAds.f_CreditTier2
            + " ORDER BY " + oUserSponsoredAds.f_LastClickTime + " ASC ";


        return base.bGet(a_oConnection, sSelect);
    }

}
