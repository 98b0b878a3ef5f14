/*
 * Recordset over the VersionsEpk table that loads the single newest published version released
 * today or earlier, optionally limited to auto-update rows.
 */
using System;
using libSystem;
using DbCalvoLio;

public class CdbVersionsEpk : CDbRecordset {

    public CdbVersionsEpk()
        : base(CDbDef.oDef.t_VersionsEpk) {
    }


    public VersionsEpkRecord oRecord(int a_iIndex) {
        return (VersionsEpkRecord)base.oRecord(a_iIndex);
    }
    /// <summary>
    /// Delegates to the auto-update query, so it never returns a published row that has AutoUpdate
    /// off.
    /// </summary>
    public bool bLoadLastestVersion(csDatabase a_oConnection) {
        return this.bLoadLasestAutoupdateVersion(a_oConnection);
    }
    public bool bLoadLasestAutoupdateVersion(csDatabase a_oConnection) {
        VersionsEpk t = CDbDef.oDef.t_VersionsEpk;

        // Sorts by release date and then VersionId, both descending, so two rows released on the
        // same day resolve to the higher id; TOP 1 keeps that row.
        string sQuery = "SELECT TOP 1 * FROM " + t.sName() + " WHERE " +
            t.f_ReleaseDate + " <= '" + DateTime.Now.ToShortDateString() + "' " +
            " AND " + t.f_Published + " = 1 " +
            " AND " + t.f_AutoUpdate + " = 1 " +
            " ORDER BY " + t.f_ReleaseDate + " DESC ," + t.f_VersionId + " DESC ";

        return this.bGet(a_oConnection, sQuery);
    }
    public bool bLoadLasestPublishedVersion(csDatabase a_oConnection) {
        VersionsEpk t = CDbDef.oDef.t_VersionsEpk;

        string sQuery = "SELECT TOP 1 * FROM " + t.sName() + " WHERE " +
                t.f_ReleaseDate + " <= '" + DateTime.Now.ToShortDateString() + "' " +
                " AND " + t.f_Published + " = 1 " +
                " ORDER BY " + t.f_ReleaseDate + " DESC ," + t.f_VersionId + " DESC ";

        return this.bGet(a_oConnection, sQuery);
    }
}
