/*
 * Builds an HTML table from database records. Columns come from a record definition, and rows come
 * from a recordset read with either a where clause or a full select. Each value is formatted by
 * its own field's format. SetTableColumns must run before any data is loaded, because each row
 * gets one cell per column that exists when the row is added. Columns already in the table stay in
 * front and the database columns follow them, offset by the first index that ShowOnly also uses.
 */
using System;
using System.Text;

namespace libSystem
{
	public class CHtmlDbTable : CHtmlTable
	{
		private CDbRecordDefinition m_oRecordDefinition = null;
		private int m_nFirstDBColumn = 0;


		#region Public Methods

		public CHtmlDbTable( CDbRecordDefinition a_oRecordDefinition )
		{
			m_oRecordDefinition = a_oRecordDefinition;
		}

		public void SetTableColumns()
		{
            // Columns added before this call keep their places, so database field i lands at
            // column m_nFirstDBColumn + i.
            m_nFirstDBColumn = nColumns();

			for( int i = 0; i < m_oRecordDefinition.nFields(); i++ )
			{
				CDbFieldDefinition oDef = m_oRecordDefinition.oField( i );

				string sHeading = oDef.sTitle();
				// A field with no title gets a heading built from its name; for example,
				// order_total becomes Order Total.
				if( sHeading == string.Empty )
				{
					sHeading = sFieldHeadingByName( oDef.sName() );
				}

				AddColumn( sHeading, oDef.oFormat().eAlign() );
			}
		}

		public void SetDataWhere( csDatabase a_oDatabase, string a_sWhereCondition, string a_sOrderBy )
		{
			CDbRecordset oRs = new CDbRecordset( m_oRecordDefinition );
			oRs.bGetWhere( a_oDatabase, a_sWhereCondition, a_sOrderBy );
			FillRows( oRs );
		}

		public void SetDataWhere( csDatabase a_oDatabase, string a_sWhereCondition )
		{
			SetDataWhere( a_oDatabase, a_sWhereCondition, null );
		}

		public void SetData( csDatabase a_oDatabase, string a_sSelect )
		{
			CDbRecordset oRs = new CDbRecordset( m_oRecordDefinition );
			oRs.bGet( a_oDatabase, a_sSelect );
			FillRows( oRs );
		}

		public void ShowOnly( params CDbFieldDefinition[] a_oaDefinitions )
		{
			StringBuilder oBuilder = new StringBuilder();

			for( int i = 0; i < a_oaDefinitions.Length; i++ )
			{
				CDbFieldDefinition oDef = a_oaDefinitions[i];
				int nIndex = m_oRecordDefinition.nField( oDef );
				if( nIndex < 0 )
				{
					throw new Exception( "Field def is not in the table" );
				}

				if( i > 0 )
				{
					oBuilder.Append( "," );
				}

				// With one leading column and fields at indexes 0 and 2, the list is "1,3"; every
				// other column ends up hidden, leading ones included.
				oBuilder.Append( ( m_nFirstDBColumn + nIndex ).ToString() );
			}

			base.ShowOnly( oBuilder.ToString() );
		}


		#endregion

		#region Private Methods

		private string sFieldHeadingByName( string a_sName )
		{
			StringBuilder oBuilder = new StringBuilder();

			string[] saWords = a_sName.Split( '_' );
			for( int i = 0; i < saWords.Length; i++ )
			{
				string sWord = saWords[i];
				if( sWord == string.Empty )
					continue;

				if( i > 0 )
				{
					oBuilder.Append( " " );
				}

				char cSourceFirst = sWord[0];

				if( cSourceFirst >= 'a' && cSourceFirst <= 'z' )
				{
					// Only ASCII lowercase letters are raised, by subtracting 32; any other first
					// character stays as it is.
					cSourceFirst -= (char)('a' - 'A');
				}

				oBuilder.Append( cSourceFirst );
				oBuilder.Append( sWord.Substring( 1 ) );
			}

			return oBuilder.ToString();
		}

		private void FillRows( CDbRecordset a_oRecordset )
		{
			for( int i = 0; i < a_oRecordset.nRecords(); i++ )
			{
				CDbRecord oRecord = a_oRecordset.oRecord( i );
				int nNewRow = nAddRow();

				for( int j = 0; j < m_oRecordDefinition.nFields(); j++ )
				{
					CDbFieldDefinition oDef = m_oRecordDefinition.oField( j );
					string sFormattedValue = oDef.oFormat().sFormattedValue( oDef, oRecord.oField( j ) );
					// Spaces become "&nbsp;" so a formatted value does not wrap inside its cell.
					sFormattedValue = sFormattedValue.Replace( " ", "&nbsp;" );
					SetFieldValue( nNewRow, m_nFirstDBColumn+j, sFormattedValue );
				}
			}
		}

		#endregion
	}
}
