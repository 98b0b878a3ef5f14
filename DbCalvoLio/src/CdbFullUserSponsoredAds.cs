/*
 * Reads users joined with their user-sponsored-ads rows, so each loaded row pairs a user with a
 * matching sponsored-ads row. The loaders build a SQL condition from the table definitions on
 * CDbDef.oDef and hand it to the inherited bGetWhere, which fills the recordset; oRecord then
 * copies a loaded row into a typed record. The count method runs its own SELECT through the
 * connection's data reader.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using libSystem;

public class CdbFullUserSponsoredAds : CDbRecordset
{
    public CdbFullUserSponsoredAds() : base( new CDbViewDefinition( new CDbTableDefinition[] { DbCalvoLio.CDbDef.oDef.t_Users,DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds}))
    {
    }

    new public CdbFullUserSponsoredAdsRecord oRecord(int a_nRecord)
    {
        CdbFullUserSponsoredAdsRecord oRecord = new CdbFullUserSponsoredAdsRecord();
        // The row is copied by index into a new typed record instead of being cast, because the
        // base row comes from the two-table view.
        oRecord.CopyRecordByIndexes(base.oRecord(a_nRecord));
        return oRecord;
    }

    public bool bLoadByUserId(csDatabase a_oConnection,int a_iUserId)
    {
        DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;
        DbCalvoLio.UserSponsoredAds oUserSponsoredAds = DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds;

        // The first equality joins the two tables; the second narrows to one user, e.g. id 42 adds
        // "...=42".
        string sWhere = oUsers.f_UserId + "=" + oUserSponsoredAds.f_UserId +" AND "+ oUsers.f_UserId + "=" + a_iUserId.ToString()  ;

        return bGetWhere(a_oConnection,sWhere);
  }

  public bool bLoadUsersByUsernamePassword(csDatabase a_oConnection,string a_sUsername,string a_sPassword)
  {
      DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;
      DbCalvoLio.UserSponsoredAds oUserSponsoredAds = DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds;

      // Both inputs are trimmed and their single quotes doubled, so "bob " matches "bob"; a null
      // argument throws at Trim.
      string sWhere =
          oUsers.f_Username + "='" + a_sUsername.Trim().Replace("'", "''") + "'"
      + " AND " + oUsers.f_Password + "='" + a_sPassword.Trim().Replace("'", "''") + "'"
      + " AND " + oUsers.f_UserId + "=" + oUserSponsoredAds.f_UserId;

      return bGetWhere(a_oConnection, sWhere);
  }

  public int iLoadUserCountByReferrer(csDatabase a_oConnection,int a_iReferrerId)
  {
      DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;
      DbCalvoLio.UserSponsoredAds oUserSponsoredAds = DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds;

      // The join condition means only referred users that also have a sponsored-ads row are
      // counted.
      string sSelect = "SELECT COUNT(*) AS [_count] FROM " + oUsers.sName() + "," + oUserSponsoredAds.sName() + " WHERE " + oUsers.f_ReferrerUserId + "=" + a_iReferrerId.ToString() + " AND " + oUsers.f_UserId + "="+ oUserSponsoredAds.f_UserId;
      using (SqlDataReader oDataReader = a_oConnection.DataReader(sSelect))
      {
          if (oDataReader.Read())
          {
              return csConvert.ToInt32(oDataReader["_count"]);
          }
      }

      return 0;
  }


}
