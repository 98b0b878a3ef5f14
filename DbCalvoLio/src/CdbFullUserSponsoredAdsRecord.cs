/*
 * View record over the users table joined with the user sponsored-ads table, with one typed
 * accessor per table that casts the matching table record.
 */
using libSystem;
using DbCalvoLio;

public class CdbFullUserSponsoredAdsRecord : CDbViewRecord {

    public CdbFullUserSponsoredAdsRecord()
    : base(new CDbViewDefinition(new CDbTableDefinition[] {CDbDef.oDef.t_Users, CDbDef.oDef.t_UserSponsoredAds})) {
    }


	public UsersRecord oUsersRecord { get { return ( UsersRecord )oTableRecord( CDbDef.oDef.t_Users ); } }
    
	public UserSponsoredAdsRecord oUserSponsoredAdsRecord { get { return ( UserSponsoredAdsRecord )oTableRecord( CDbDef.oDef.t_UserSponsoredAds ); } }
    
	
}
