/*
 * Records a click on a user's sponsored ad row: IncrementClicks adds one click, sets the current
 * time and writes the row back, matching it by user id.
 */
using System;
using libSystem;
using DbCalvoLio;


public class CdbUserSponsoredAdsRecord : UserSponsoredAdsRecord
{
    public CdbUserSponsoredAdsRecord()
    {
    }

    public CdbUserSponsoredAdsRecord(CDbRecord a_oRecord)
    {
        CopyRecordBySqlNames(a_oRecord);
    }

    public void IncrementClicks(csDatabase a_oDB)
    {
        //Update record
        SetClicks(iClicks + 1);
        SetLastClickTime(System.DateTime.Now);

        //Update DB
        UpdateWhere(a_oDB, CDbDef.oDef.t_UserSponsoredAds.f_UserId + "=" + iUserId.ToString());
    }
 }
