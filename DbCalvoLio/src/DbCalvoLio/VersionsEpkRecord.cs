/*
 * Typed record for the VersionsEpk table, mapping seven columns, 0 to 6, to getters and Set
 * methods by index; CdbVersionsEpk.oRecord casts its rows to this type.
 */
using System;
using libSystem;

namespace DbCalvoLio {
	public class VersionsEpkRecord : CDbTableRecord {
		public VersionsEpkRecord() : base( CDbDef.oDef.t_VersionsEpk ) { }
		public VersionsEpkRecord( CDbTableDefinition a_oTableDefinition ) : base( a_oTableDefinition ) { }
		
		public int iVersionId { get { return iField( 0 ); } }
		public void SetVersionId( int a_iValue ) { SetField( 0, a_iValue ); }
		
		public string sVersionCode { get { return sField( 1 ); } }
		public void SetVersionCode( string a_sValue ) { SetField( 1, a_sValue ); }
		
		public DateTime dReleaseDate { get { return dField( 2 ); } }
		public void SetReleaseDate( DateTime a_dValue ) { SetField( 2, a_dValue ); }
		
		public string sDownloadUrl { get { return sField( 3 ); } }
		public void SetDownloadUrl( string a_sValue ) { SetField( 3, a_sValue ); }
		
		public string sComments { get { return sField( 4 ); } }
		public void SetComments( string a_sValue ) { SetField( 4, a_sValue ); }
		
		/// <summary>
		/// These two flags match the Published and AutoUpdate columns that CdbVersionsEpk filters
		/// on when it picks the newest version.
		/// </summary>
		public bool bPublished { get { return bField( 5 ); } }
		public void SetPublished( bool a_bValue ) { SetField( 5, a_bValue ); }
		
		public bool bAutoUpdate { get { return bField( 6 ); } }
		public void SetAutoUpdate( bool a_bValue ) { SetField( 6, a_bValue ); }
		
		
	
		/// <summary>
		/// Writes columns 1 to 6 in order and leaves iVersionId in column 0 as it is, so a new row
		/// needs a separate SetVersionId call.
		/// </summary>
		public void Set(string a_sVersionCode,DateTime a_dReleaseDate,string a_sDownloadUrl,string a_sComments,bool a_bPublished,bool a_bAutoUpdate) { 
			SetVersionCode( a_sVersionCode );
			SetReleaseDate( a_dReleaseDate );
			SetDownloadUrl( a_sDownloadUrl );
			SetComments( a_sComments );
			SetPublished( a_bPublished );
			SetAutoUpdate( a_bAutoUpdate );
		}
	}
}
