/*
 * Loads rows of the users table alone, selected by referrer, last-login IP, user id, a user's
 * referrer, or username and password, and counts users with a given referrer. Each loader builds a
 * WHERE string from the t_Users field names and passes it to the inherited bGetWhere, some adding
 * f_UserId as a further argument. oRecord casts a loaded row to UsersRecord. The count query is
 * read directly through the connection's data reader.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using libSystem;

/// <summary>
/// CdbUsers –“C‡ˆˆ ®¨ Â®¡«¨æë userInfo
/// </summary>
public class CdbUsers : CDbRecordset
{
	public CdbUsers() : base( DbCalvoLio.CDbDef.oDef.t_Users)
	{
	}

    new public DbCalvoLio.UsersRecord oRecord(int a_iIndex)
    {
        // The cast throws InvalidCastException if the base row is not a UsersRecord.
        return ((DbCalvoLio.UsersRecord)(base.oRecord(a_iIndex)));
    }

    public bool bLoadUsersByReferrer(csDatabase a_oConnection, int a_iReferrerId)
    {
        DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;

        string sWhere = oUsers.f_ReferrerUserId + "=" + a_iReferrerId.ToString();

        return bGetWhere(a_oConnection, sWhere, oUsers.f_UserId);
    }

    public int iLoadUserCountByReferrer(csDatabase a_oConnection, int a_iReferrerId)
    {
        DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;

        string sSelect = "SELECT COUNT(*) AS [_count] FROM " + oUsers.sName() + " WHERE " + oUsers.f_ReferrerUserId + "=" + a_iReferrerId.ToString();
        using (SqlDataReader oDataReader = a_oConnection.DataReader(sSelect))
        {
            if (oDataReader.Read())
            {
                return csConvert.ToInt32(oDataReader["_count"]);
            }
        }

        // Returned when the reader yields no row.
        return 0;
    }

    public bool bLoadUsersByIP(csDatabase a_oConnection,string a_sIP)
    {
         DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;

        // A null IP becomes an empty string, so it matches users whose stored last-login IP is
        // empty; single quotes are doubled to stay inside the literal.
        string sWhere = oUsers.f_LastLoginIp + "='" + (a_sIP ?? string.Empty).Replace("'", "''") + "'";

        return bGetWhere(a_oConnection, sWhere);
    }

  public bool bLoadUsersByUserId(csDatabase a_oConnection,int a_iUserId)
  {
      DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;

      string sWhere = oUsers.f_UserId + "=" + a_iUserId.ToString();

      return bGetWhere(a_oConnection,sWhere,oUsers.f_UserId);
  }

  public bool bLoadReferrerByUserId(csDatabase a_oConnection, int a_iUserId)
  {
      DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;

      // The subquery takes the given user's ReferrerUserId and the outer condition loads that
      // user, so user 7 referred by user 3 loads user 3; a user with no referrer or an unknown id
      // loads nothing.
      string sWhere = oUsers.f_UserId + " IN ( SELECT " + oUsers.f_ReferrerUserId + " FROM " + oUsers.sName() + " WHERE " + oUsers.f_UserId + "=" + a_iUserId.ToString() + " ) ";
      
      return bGetWhere(a_oConnection, sWhere, oUsers.f_UserId);
  }

  public bool bLoadUsersByUsernamePassword(csDatabase a_oConnection,string a_sUsername,string a_sPassword)
  {
      DbCalvoLio.Users oUsers = DbCalvoLio.CDbDef.oDef.t_Users;

      // Unlike the IP lookup, a null username or password is not replaced and throws at Trim;
      // trimming makes "bob " match "bob".
      string sWhere = 
          oUsers.f_Username + "='" + a_sUsername.Trim().Replace("'", "''") +"'"
      +" AND "+oUsers.f_Password+"='"+a_sPassword.Trim().Replace("'", "''")+"'";
        
      return bGetWhere(a_oConnection,sWhere);
  }
    
}
