/*
 * Typed record for the ClickbankMarketplaceUpdate table. Each property reads one column and each
 * Set method writes one column, by a fixed index from 0 through 10, using the base record's
 * sField, bField, fField and SetField calls. The bulk Set fills all eleven columns in index order,
 * column 0 included.
 */
using libSystem;

namespace DbCalvoLio {
	public class ClickbankMarketplaceUpdateRecord : CDbTableRecord {
		public ClickbankMarketplaceUpdateRecord() : base( CDbDef.oDef.t_ClickbankMarketplaceUpdate ) { }
		public ClickbankMarketplaceUpdateRecord( CDbTableDefinition a_oTableDefinition ) : base( a_oTableDefinition ) { }
		
		/// <summary>
		/// These indexes must follow the column order of the table definition passed to the base
		/// constructor; a shifted index reads or writes the wrong column.
		/// </summary>
		public string sClickbankId { get { return sField( 0 ); } }
		public void SetClickbankId( string a_sValue ) { SetField( 0, a_sValue ); }
		
		public string sTitle { get { return sField( 1 ); } }
		public void SetTitle( string a_sValue ) { SetField( 1, a_sValue ); }
		
		public string sDescription { get { return sField( 2 ); } }
		public void SetDescription( string a_sValue ) { SetField( 2, a_sValue ); }
		
		/// <summary>
		/// Column 3 is the only boolean column.
		/// </summary>
		public bool bHasRecurringProducts { get { return bField( 3 ); } }
		public void SetHasRecurringProducts( bool a_bValue ) { SetField( 3, a_bValue ); }
		
		/// <summary>
		/// Columns 4 to 9 are all read and written as double through fField.
		/// </summary>
		public double fGravity { get { return fField( 4 ); } }
		public void SetGravity( double a_fValue ) { SetField( 4, a_fValue ); }
		
		public double fEarnedPerSale { get { return fField( 5 ); } }
		public void SetEarnedPerSale( double a_fValue ) { SetField( 5, a_fValue ); }
		
		public double fPercentPerSale { get { return fField( 6 ); } }
		public void SetPercentPerSale( double a_fValue ) { SetField( 6, a_fValue ); }
		
		public double fTotalEarningsPerSale { get { return fField( 7 ); } }
		public void SetTotalEarningsPerSale( double a_fValue ) { SetField( 7, a_fValue ); }
		
		public double fTotalRebillAmount { get { return fField( 8 ); } }
		public void SetTotalRebillAmount( double a_fValue ) { SetField( 8, a_fValue ); }
		
		public double fReferred { get { return fField( 9 ); } }
		public void SetReferred( double a_fValue ) { SetField( 9, a_fValue ); }
		
		public string sCategory { get { return sField( 10 ); } }
		public void SetCategory( string a_sValue ) { SetField( 10, a_sValue ); }
		
		
	
		/// <summary>
		/// Unlike the users and versions records, this Set also writes column 0, so calling it on
		/// an existing record replaces sClickbankId as well.
		/// </summary>
		public void Set(string a_sClickbankId,string a_sTitle,string a_sDescription,bool a_bHasRecurringProducts,double a_fGravity,double a_fEarnedPerSale,double a_fPercentPerSale,double a_fTotalEarningsPerSale,double a_fTotalRebillAmount,double a_fReferred,string a_sCategory) { 
			SetClickbankId( a_sClickbankId );
			SetTitle( a_sTitle );
			SetDescription( a_sDescription );
			SetHasRecurringProducts( a_bHasRecurringProducts );
			SetGravity( a_fGravity );
			SetEarnedPerSale( a_fEarnedPerSale );
			SetPercentPerSale( a_fPercentPerSale );
			SetTotalEarningsPerSale( a_fTotalEarningsPerSale );
			SetTotalRebillAmount( a_fTotalRebillAmount );
			SetReferred( a_fReferred );
			SetCategory( a_sCategory );
		}
	
		
	}
}
