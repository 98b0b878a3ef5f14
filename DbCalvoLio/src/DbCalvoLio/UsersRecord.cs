/*
 * Typed record for the users table, mapping 21 columns, 0 to 20, to one getter property and one
 * Set method each through the base record's field calls by index. The bulk Set writes columns 1 to
 * 20 in order and leaves column 0, iUserId, untouched, so that id must be set separately with
 * SetUserId or come from the loaded row. CdbFullUserSponsoredAdsRecord hands out this type from
 * its joined view.
 */
using System;
using libSystem;

namespace DbCalvoLio {
	public class UsersRecord : CDbTableRecord {
		public UsersRecord() : base( CDbDef.oDef.t_Users ) { }
		public UsersRecord( CDbTableDefinition a_oTableDefinition ) : base( a_oTableDefinition ) { }
		
		/// <summary>
		/// Column 0 holds the user id; every other index below counts from here and must match the
		/// column order of the table definition.
		/// </summary>
		public int iUserId { get { return iField( 0 ); } }
		public void SetUserId( int a_iValue ) { SetField( 0, a_iValue ); }
		
		public string sToolbarId { get { return sField( 1 ); } }
		public void SetToolbarId( string a_sValue ) { SetField( 1, a_sValue ); }
		
		public int iVersionId { get { return iField( 2 ); } }
		public void SetVersionId( int a_iValue ) { SetField( 2, a_iValue ); }
		
		public string sFirstName { get { return sField( 3 ); } }
		public void SetFirstName( string a_sValue ) { SetField( 3, a_sValue ); }
		
		public string sLastName { get { return sField( 4 ); } }
		public void SetLastName( string a_sValue ) { SetField( 4, a_sValue ); }
		
		public string sUsername { get { return sField( 5 ); } }
		public void SetUsername( string a_sValue ) { SetField( 5, a_sValue ); }
		
		public string sPassword { get { return sField( 6 ); } }
		public void SetPassword( string a_sValue ) { SetField( 6, a_sValue ); }
		
		public bool bVerified { get { return bField( 7 ); } }
		public void SetVerified( bool a_bValue ) { SetField( 7, a_bValue ); }
		
		/// <summary>
		/// iReferrerUserId in column 8 is a plain int; this class enforces no link to another user
		/// record.
		/// </summary>
		public int iReferrerUserId { get { return iField( 8 ); } }
		public void SetReferrerUserId( int a_iValue ) { SetField( 8, a_iValue ); }
		
		/// <summary>
		/// The raw and unique click counts in columns 9 and 10 are independent ints; nothing here
		/// keeps one at or below the other.
		/// </summary>
		public int iAffiliateRawClicks { get { return iField( 9 ); } }
		public void SetAffiliateRawClicks( int a_iValue ) { SetField( 9, a_iValue ); }
		
		public int iAffiliateUniqueClicks { get { return iField( 10 ); } }
		public void SetAffiliateUniqueClicks( int a_iValue ) { SetField( 10, a_iValue ); }
		
		public string sVerificationCode { get { return sField( 11 ); } }
		public void SetVerificationCode( string a_sValue ) { SetField( 11, a_sValue ); }
		
		public string sOperatingSystem { get { return sField( 12 ); } }
		public void SetOperatingSystem( string a_sValue ) { SetField( 12, a_sValue ); }
		
		public string sInternetExplorer { get { return sField( 13 ); } }
		public void SetInternetExplorer( string a_sValue ) { SetField( 13, a_sValue ); }
		
		public string sSignupIp { get { return sField( 14 ); } }
		public void SetSignupIp( string a_sValue ) { SetField( 14, a_sValue ); }
		
		/// <summary>
		/// Columns 15 and 17 are the only DateTime columns, and both are read through dField.
		/// </summary>
		public DateTime dSignupTime { get { return dField( 15 ); } }
		public void SetSignupTime( DateTime a_dValue ) { SetField( 15, a_dValue ); }
		
		public string sLastLoginIp { get { return sField( 16 ); } }
		public void SetLastLoginIp( string a_sValue ) { SetField( 16, a_sValue ); }
		
		public DateTime dLastLoginTime { get { return dField( 17 ); } }
		public void SetLastLoginTime( DateTime a_dValue ) { SetField( 17, a_dValue ); }
		
		public string sClickbankId { get { return sField( 18 ); } }
		public void SetClickbankId( string a_sValue ) { SetField( 18, a_sValue ); }

        /// <summary>
        /// Columns 19 and 20 are the last two mapped, and the bulk Set takes their values as its
        /// final two arguments.
        /// </summary>
        public string sAffiliateProductIds { get { return sField(19); } }
        public void SetAffiliateProductIds(string a_sValue) { SetField(19, a_sValue); }

        public string sUpsellProductId { get { return sField(20); } }
        public void SetUpsellProductId(string a_sValue) { SetField(20, a_sValue); }

		

		/// <summary>
		/// Argument order follows column order from 1 to 20. There is no user id parameter, so
		/// column 0 keeps its current value. Swapping two adjacent arguments of the same type goes
		/// unnoticed by the compiler.
		/// </summary>
		public void Set(string a_sToolbarId,int a_iVersionId,string a_sFirstName,string a_sLastName,string a_sUsername,string a_sPassword,bool a_bVerified,int a_iReferrerUserId,int a_iAffiliateRawClicks,int a_iAffiliateUniqueClicks,string a_sVerificationCode,string a_sOperatingSystem,string a_sInternetExplorer,string a_sSignupIp,DateTime a_dSignupTime,string a_sLastLoginIp,DateTime a_dLastLoginTime,string a_sClickbankId, string a_sAffiliateProductIds, string a_sUpsellProductId) { 
			SetToolbarId( a_sToolbarId );
			SetVersionId( a_iVersionId );
			SetFirstName( a_sFirstName );
			SetLastName( a_sLastName );
			SetUsername( a_sUsername );
			SetPassword( a_sPassword );
			SetVerified( a_bVerified );
			SetReferrerUserId( a_iReferrerUserId );
			SetAffiliateRawClicks( a_iAffiliateRawClicks );
			SetAffiliateUniqueClicks( a_iAffiliateUniqueClicks );
			SetVerificationCode( a_sVerificationCode );
			SetOperatingSystem( a_sOperatingSystem );
			SetInternetExplorer( a_sInternetExplorer );
			SetSignupIp( a_sSignupIp );
			SetSignupTime( a_dSignupTime );
			SetLastLoginIp( a_sLastLoginIp );
			SetLastLoginTime( a_dLastLoginTime );
			SetClickbankId( a_sClickbankId );
            SetAffiliateProductIds(a_sAffiliateProductIds);
            SetUpsellProductId(a_sUpsellProductId);
        }
	
		
	}
}
