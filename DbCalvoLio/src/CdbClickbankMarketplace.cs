/*
 * Fills this recordset from the ClickbankMarketplace table with hand-built SQL: rows matching one
 * or several Clickbank ids, the top rows by gravity (optionally limited to some categories), or
 * the distinct category list. Each loader returns the bool from the base bGet or bGetWhere, and
 * rows are then read through oRecord.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using libSystem;
using DbCalvoLio;
/// <summary>
/// CdbClickbankMarketplace
/// </summary>
public class CdbClickbankMarketplace: CDbRecordset
{
    public CdbClickbankMarketplace() : base( DbCalvoLio.CDbDef.oDef.t_ClickbankMarketplace)
	{
	}

    /// <summary>
    /// Casts the base record to the typed ClickbankMarketplaceRecord.
    /// </summary>
    public ClickbankMarketplaceRecord oRecord(int a_iIndex)
    {
        return ((ClickbankMarketplaceRecord)(base.oRecord(a_iIndex)));
    }


    public bool bDBLoadByMultipleClickbankId(csDatabase a_oConnection, string a_sClickbankIds)
    {
        DbCalvoLio.ClickbankMarketplace oTable = DbCalvoLio.CDbDef.oDef.t_ClickbankMarketplace;

        //
        // Break up into one string per clickbank id
        //
        var saProductIds = a_sClickbankIds.Split(new[] {','});
        // Each id becomes one OR-joined equality test, with single quotes doubled: "12,O'B" gives
        // ClickbankId='12' OR ClickbankId='O''B'. Spaces are not trimmed, empty input tests
        // against '', and null input throws at Split.
        string sWhereStatement = oTable.f_ClickbankId + "='" + saProductIds[0].Replace("'", "''") + "'";

        for (int i = 1; i < saProductIds.Length; i++)
        {
            sWhereStatement = sWhereStatement + " OR " + oTable.f_ClickbankId + "='" + saProductIds[i].Replace("'", "''") + "'";
        }

        return bGetWhere(a_oConnection, sWhereStatement);
    }

    public bool bLoadItemByClickbankId(csDatabase a_oConnection, string a_sClickbankId)
    {
        ClickbankMarketplace oTable = CDbDef.oDef.t_ClickbankMarketplace;

        string sWhere = oTable.f_ClickbankId + "='" + (a_sClickbankId ?? string.Empty).Replace("'", "''") + "'";

        return bGetWhere(a_oConnection, sWhere, oTable.f_ClickbankId);
    }



    public bool bDBLoadTopByGravity(csDatabase a_oConnection, int a_iCount)
    {
        DbCalvoLio.ClickbankMarketplace oTable = DbCalvoLio.CDbDef.oDef.t_ClickbankMarketplace;

        // The count goes into TOP(n) as digits, and the highest gravity comes first.
        string sSql = " SELECT TOP(" + a_iCount.ToString() + ") *  FROM " + oTable.sName() + " ORDER BY " + oTable.f_Gravity + " DESC ";

        return base.bGet(a_oConnection, sSql);
    }

    public bool bDBLoadTopByGravity(csDatabase a_oConnection,int a_iCount,params string[] a_saCategories )
    {

        DbCalvoLio.ClickbankMarketplace oTable = DbCalvoLio.CDbDef.oDef.t_ClickbankMarketplace;

        string sWhere = string.Empty;

        // With no categories there is no WHERE clause, so this matches the overload above; a null
        // category is compared as an empty string.
        if(a_saCategories.Length>0)
        {
            sWhere =   " WHERE " + oTable.f_Category + "='" + (a_saCategories[0] ?? string.Empty).Replace("'", "''") + "' ";
        }

        for (int i=1;i<a_saCategories.Length;i++)
        {
            sWhere = sWhere + " OR " + oTable.f_Category + "='" + (a_saCategories[i] ?? string.Empty).Replace("'", "''") + "' ";
        }


        string sSql = " SELECT TOP(" + a_iCount.ToString() + ") *  FROM " + oTable.sName() + sWhere + " ORDER BY " + oTable.f_Gravity + " DESC ";

        return base.bGet(a_oConnection, sSql);
      
    }

    public bool bDBLoadCategories(csDatabase a_oConnection)
    {
        DbCalvoLio.ClickbankMarketplace oTable = DbCalvoLio.CDbDef.oDef.t_ClickbankMarketplace;

        // Returns one row per distinct category, in alphabetical order.
        string sSql = " SELECT DISTINCT(" + oTable.f_Category + ")  FROM " + oTable.sName() + " ORDER BY "+oTable.f_Category;

        return base.bGet(a_oConnection, sSql);

    }
}
