/*
 * Loads the newest released version from the versions table, taken either from all published
 * versions or only from those also marked for auto-update.
 */
using System;
using System.Data.SqlTypes;

using libSystem;



/// <summary>
/// Summary description for CdbVersions
/// </summary>
public class CdbVersions : CDbRecordset
{

    public CdbVersions() : base(DbCalvoLio.CDbDef.oDef.t_Versions)
    { 
    
    }

    public DbCalvoLio.VersionsRecord oRecord(int a_iIndex)
    {
        return ((DbCalvoLio.VersionsRecord)(base.oRecord(a_iIndex)));
    }


    public bool bLoadLastestVersion(csDatabase a_oConnection)
    {
        // The general latest-version request uses the auto-update query, not the published-only
        // one.
        return bLoadLasestAutoupdateVersion(a_oConnection);
    }

    public bool bLoadLasestAutoupdateVersion(csDatabase a_oConnection)
    {

        DbCalvoLio.Versions oVersions = DbCalvoLio.CDbDef.oDef.t_Versions;

        // Today's date comes from ToShortDateString, so its format follows the current culture.
        // Versions dated later are left out, and among equal release dates the highest version id
        // wins.
        string sSql = "SELECT TOP 1 * FROM " + oVersions.sName()
            + " WHERE " + oVersions.f_ReleaseDate + " <= '" + System.DateTime.Now.ToShortDateString() + "' "
            + " AND " + oVersions.f_Published + " = 1 "
            + " AND " + oVersions.f_AutoUpdate + " = 1 "
            + " ORDER BY " + oVersions.f_ReleaseDate + " DESC ," + oVersions.f_VersionId + " DESC "
            ;
        return base.bGet(a_oConnection, sSql);
    }

    /// <summary>
    /// Same query as above, without the auto-update condition.
    /// </summary>
    public bool bLoadLasestPublishedVersion(csDatabase a_oConnection)
    {

        DbCalvoLio.Versions oVersions = DbCalvoLio.CDbDef.oDef.t_Versions;

        string sSql = "SELECT TOP 1 * FROM " + oVersions.sName()
            + " WHERE " + oVersions.f_ReleaseDate + " <= '" + System.DateTime.Now.ToShortDateString() + "' "
            + " AND " + oVersions.f_Published + " = 1 "
            + " ORDER BY " + oVersions.f_ReleaseDate + " DESC ," + oVersions.f_VersionId + " DESC "
            ;
        return base.bGet(a_oConnection, sSql);
    }

}
