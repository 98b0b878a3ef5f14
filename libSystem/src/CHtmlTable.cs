/*
 * Collects columns and rows of string cells in memory and renders them as one HTML table string. A
 * column carries a heading, an alignment, a length limit, empty-value text, a width and a hidden
 * flag. Each row holds one field per column that existed when the row was created, so all columns
 * should be added before any rows. sHtmlTable writes the stored state in a fixed order: optional
 * table heading, column headings, rows, then optional bottom headings. Styles resolve from the
 * most specific setting down: field style, then row style, then the table's row or interlaced
 * style.
 */
using System;
using System.Collections;
using System.Text;

namespace libSystem
{
	public class CHtmlTable
	{
		/// <summary>
		/// Holds CColumn objects; its Count is the column count that every index check uses.
		/// </summary>
		private ArrayList m_oaColumns = new ArrayList();
		/// <summary>
		/// Holds CRow objects in display order.
		/// </summary>
		private ArrayList m_oaRows = new ArrayList();
		private string m_sTableHeading = string.Empty;

		/// <summary>
		/// Instance styles copy the static defaults when the table is constructed, so changing a
		/// default later affects only tables created afterward.
		/// </summary>
		private string m_sTableParams = m_sDefaultTableParams;
		private string m_sHeadingStyle = m_sDefaultHeadingStyle;
		private string m_sColumnHeadingStyle = m_sDefaultColumnHeadingStyle;
		private string m_sRowsStyle = m_sDefaultRowsStyle;
		private string m_sInterlacedRowsStyle = m_sDefaultInterlacedRowsStyle;
		private string m_sFontSize = string.Empty;
        /// <summary>
        /// An empty prefix means rows are written without id attributes.
        /// </summary>
        private string m_sRowIDPrefix = string.Empty;

		private bool m_bShowColumnHeadings = true;
		private bool m_bShowHeadingsOnBottom = false;

		private EInterlaceMode m_eInterlaceMode = EInterlaceMode.e_NoInterlace;
		private ERowsNumbering m_eRowsNumbering = ERowsNumbering.e_NoNumbering;


		public static string m_sDefaultTableParams = "border='1' cellpadding='0' cellspacing='0'";
		public static string m_sDefaultHeadingStyle = "background-color:#ffe3b1; font-weight:bold";
		public static string m_sDefaultColumnHeadingStyle = "background-color:#ffcc66";
		public static string m_sDefaultRowsStyle = "background-color:#ffffcc";
		public static string m_sDefaultInterlacedRowsStyle = "background-color:#eee8aa";

		//##################################################################################
		//								Public Section
		//==================================================================================
		public CHtmlTable()
		{
		}

		//===============================================================
		//							SetParams
		public void ShowColumnHeadings( bool a_bShow )
		{
			m_bShowColumnHeadings = a_bShow;
		}

		public void ShowHeadingsOnBottom( bool a_bShow )
		{
			m_bShowHeadingsOnBottom = a_bShow;
		}

		public void SetTableParams( string a_sTableParams )
		{m_sTableParams = a_sTableParams;}

		public void SetTableHeading( string a_sTableHeading )
		{m_sTableHeading = a_sTableHeading;}

		public void SetHeadingStyle( string a_sHeadingStyle )
		{m_sHeadingStyle = a_sHeadingStyle;}

		public string sHeadingStyle()
		{return m_sHeadingStyle;}

		public void SetColumnHeadingStyle( string a_sColumnHeadingStyle )
		{m_sColumnHeadingStyle = a_sColumnHeadingStyle;}

		public void SetRowsStyle( string a_sRowsStyle )
		{m_sRowsStyle = a_sRowsStyle;}

		public void SetFontSize( string a_sFontSize )
		{m_sFontSize = a_sFontSize;}

		public void SetInterlacedRowsStyle( string a_sInterlacedRowsStyle )
		{m_sInterlacedRowsStyle = a_sInterlacedRowsStyle;}

		public void SetInterlaceMode( EInterlaceMode a_eInterlaceMode )
		{m_eInterlaceMode = a_eInterlaceMode;}

		public void SetRowsNumbering( ERowsNumbering a_eRowsNumbering )
		{m_eRowsNumbering = a_eRowsNumbering;}

		//===============================================================
		//							SetColumns
		public void AddColumn( string a_sHeading, EAlign a_eAlignment, int a_iMaxLength, string a_sEmptyStringReplacement, string a_sWidth )
		{
			if( a_sHeading == null || a_sHeading == String.Empty )
			{
				throw new Exception( "Heading is empty string" );
			}
			// A max length of -1 means no limit; 0 or any other negative value throws. The
			// empty-value replacement must be non-empty because it is what renders in empty cells.
			if( a_iMaxLength != -1 && a_iMaxLength < 1 )
			{
				throw new Exception( "Max Length must be 1 or greater" );
			}
			if( a_sEmptyStringReplacement == null || a_sEmptyStringReplacement == String.Empty )
			{
				throw new Exception( "Empty String Replacement can't be empty string" );
			}

			CColumn oColumn = new CColumn();
			oColumn.m_sHeading = a_sHeading;
			oColumn.m_eAlignment = a_eAlignment;
			oColumn.m_iMaxLength = a_iMaxLength;
			oColumn.m_sEmptyString = a_sEmptyStringReplacement;
			oColumn.m_sWidth = a_sWidth;

			m_oaColumns.Add( oColumn );
		}

		public void AddColumn( string a_sHeading, EAlign a_eAlignment )
		{
			// No length limit, no width, and "&nbsp;" as the text shown for empty cells.
			AddColumn( a_sHeading, a_eAlignment, -1, "&nbsp;", "" );
		}

		public int nColumns()
		{
			return m_oaColumns.Count;
		}

		public void HideColumn( int a_nColumn )
		{
			((CColumn)m_oaColumns[a_nColumn]).m_bHidden = true;
		}

		public void ShowColumn( int a_nColumn )
		{
			((CColumn)m_oaColumns[a_nColumn]).m_bHidden = false;
		}

		/// <summary>
		/// separated by commas
		/// </summary>
		public void ShowOnly( string a_sColumns )
		{
			// Hide all columns
			for( int i = 0; i < m_oaColumns.Count; i++ )
			{
				// Every column is hidden first so that only the listed indexes stay visible; blank
				// entries, as in "1, ,3", are skipped.
				HideColumn( i );
			}

			// Show the columns in the string
			foreach( string sIndex in a_sColumns.Split(',') )
			{
				string sTrimed = sIndex.Trim();
				if( sTrimed != string.Empty )
				{
					ShowColumn( csConvert.ToInt32( sTrimed ) );
				}
			}
		}

		public bool bColumnVisible( int a_nColumn )
		{
			return !((CColumn)m_oaColumns[a_nColumn]).m_bHidden;
		}

		//===============================================================
		//							SetRows
		public int nAddRow()
		{
			m_oaRows.Add( oNewRow() );
			// Returns the new row's index, which SetFieldValue and the other row setters then
			// take.
			return m_oaRows.Count -1;
		}

		public void AddRows( int a_nRows )
		{
			for( int i = 0; i < a_nRows; i++ )
			{
				nAddRow();
			}
		}

		public int nRows()
		{
			return m_oaRows.Count;
		}

		public void InsertRow( int a_nRow )
		{
			// Rows at and after a_nRow move down by one, so any indexes kept from nAddRow shift
			// too.
			m_oaRows.Insert( a_nRow, oNewRow() );
		}

		public void RemoveRow( int a_nRow )
		{
			m_oaRows.RemoveAt( a_nRow );
		}

		public void SetRowStyle( int a_nRow, string a_sStyle )
		{
			CRow oCurRow = oRow( a_nRow );
			oCurRow.m_sRowStyle = a_sStyle;
		}

		public void SetRowAttributes( int a_nRow, string a_sAttributes )
		{
			CRow oCurRow = oRow( a_nRow );
			oCurRow.m_sRowAttributes = a_sAttributes;
		}

		public void SetFieldValue( int a_nRow, int a_nColumn, string a_sValue )
		{
			CField oCurField = oField( a_nRow, a_nColumn );
			oCurField.m_sValue = a_sValue;
		}

		public void SetFieldStyle( int a_nRow, int a_nColumn, string a_sStyle )
		{
			CField oCurField = oField( a_nRow, a_nColumn );
			oCurField.m_sFieldStyle = a_sStyle;
		}

		public void SetFieldColSpan( int a_nRow, int a_nColumn, int a_iColSpan )
		{
			// The span must fit inside the column count: with 5 columns, column 3 may span 2
			// (3+2=5) but not 3 (6>5). Hidden columns count as well.
			if( a_iColSpan < 1 || a_iColSpan + a_nColumn > nColumns() )
			{
				throw new Exception( "Invalid Col Span" );
			}
			CField oCurField = oField( a_nRow, a_nColumn );

			oCurField.m_iColSpan = a_iColSpan;
		}

		public string sFieldValue( int a_nRow, int a_nColumn )
		{
			string sValue = oField( a_nRow, a_nColumn ).m_sValue;
			// A value set to null reads back as an empty string.
			if( sValue == null )
			{
				return string.Empty;
			}
			return sValue;
		}

		//===============================================================
		//							GetHtmlTable
		public string sHtmlTable()
		{
			PrepareStyles();
			StringBuilder oBuilder = new StringBuilder();

			oBuilder.Append( "<table "+ m_sTableParams + " >\n" );

			AddTableHeading( oBuilder );
			if( m_bShowColumnHeadings )
				AddColumnsHeadings( oBuilder );
			AddTableRows( oBuilder );
			if( m_bShowHeadingsOnBottom )
				AddColumnsHeadings( oBuilder );

			oBuilder.Append( "</table>\n" );
			return oBuilder.ToString();
		}

		/// <summary>
		/// works with <see cref="AddTableRows"/>
		/// </summary>
        /// <param name="a_sRowIDPrefix">prefix of the row ids; an empty prefix writes no ids</param>
        public void SetRowIdPrefix( string a_sRowIDPrefix )
        {
            // AddTableRows joins this prefix to the zero-based row index for each row's id; a
            // prefix of "row" gives id='row0', id='row1', and so on.
            m_sRowIDPrefix = a_sRowIDPrefix;
        }

        //##################################################################################
		//								Private Section
		//==================================================================================

		private string sField( string a_sValue, int a_nColumn )
		{
			// Truncation example: with a max length of 10, a 15-character value keeps its first 7
			// characters plus "...", 10 characters in all. With a max length of 2, it keeps 2
			// characters and adds no ellipsis, since "..." would not fit.
			CColumn oColumn = (CColumn)m_oaColumns[a_nColumn];

			// return NULL if input is NULL
			if( a_sValue == null || a_sValue == string.Empty )
			{
				// Null and empty values pass through unchanged; AddTableRows then replaces them
				// with the column's empty-value text.
				return a_sValue;
			}

			// if there is a Max Length defined cut the extra part
			if( oColumn.m_iMaxLength > 0 && a_sValue.Length > oColumn.m_iMaxLength )
			{
				// add Ellepsis
				string sReturn  = oColumn.m_iMaxLength >= 3 ? a_sValue.Substring( 0, oColumn.m_iMaxLength-3 ) + "..." : a_sValue.Substring( 0, oColumn.m_iMaxLength );
				return sReturn;
			}

			return a_sValue;
		}

		private CRow oNewRow()
		{
			// Creates one empty field for each current column, so a row made before a later
			// AddColumn has fewer fields than there are columns.
			CRow oRow = new CRow();
			for( int i = 0; i < m_oaColumns.Count; i++ )
			{
				oRow.m_oaFields.Add( new CField() );
			}

			return oRow;
		}

		private CRow oRow( int a_nRow )
		{
			// Row and field lookups throw a plain Exception for out-of-range indexes.
			if( a_nRow < 0 || a_nRow >= m_oaRows.Count )
			{
				throw new Exception( "Invalid Row index" );
			}
			return (CRow)m_oaRows[a_nRow];
		}

		private CField oField( int a_nRow, int a_nColumn )
		{
			CRow oCurRow = oRow( a_nRow );
			if( a_nColumn < 0 || a_nColumn >= m_oaColumns.Count )
			{
				throw new Exception( "Invalid Field index" );
			}

			return (CField)oCurRow.m_oaFields[a_nColumn];
		}


		private void AddTableHeading( StringBuilder a_oBuilder )
		{
			if( m_sTableHeading != null && m_sTableHeading != String.Empty )
			{
				// The heading row is a single centered cell and is written only when a heading is
				// set.
				a_oBuilder.Append( "<tr><td align='center' style='"+ m_sHeadingStyle + "' colspan='" + ( m_oaColumns.Count +1 ).ToString() + "'>"
									+ m_sTableHeading + "</td></tr>\n" );
			}
		}

		private void AddColumnsHeadings( StringBuilder a_oBuilder )
		{
			a_oBuilder.Append( "   <tr style='"+ m_sColumnHeadingStyle + "'>\n" );
			// When numbering is on, a narrow "No" column comes first, matching the number cell
			// that each row gets.
			if( m_eRowsNumbering == ERowsNumbering.e_Number )
			{
				a_oBuilder.Append( "      <td style='"+ m_sColumnHeadingStyle + ";width:10px'>No</td>\n" );
			}

			for( int i = 0; i < m_oaColumns.Count; i++ )
			{
				CColumn oColumn = (CColumn)m_oaColumns[i];

				// Hidden columns are left out of the headings, just as AddTableRows leaves out
				// their cells.
				if( oColumn.m_bHidden )
					continue;

				a_oBuilder.Append( "      <td style='" + 
					m_sColumnHeadingStyle + 
					";text-align:center" +
					(oColumn.m_sWidth != string.Empty ? ";width:"+ oColumn.m_sWidth : "" ) +
					"'>");
				a_oBuilder.Append( oColumn.m_sHeading );
				a_oBuilder.Append( "</td>\n" );
			}
			a_oBuilder.Append( "</tr>\n" );
		}

		private void AddTableRows( StringBuilder a_oBuilder )
		{
			for( int r = 0; r < m_oaRows.Count; r++ )
			{
				CRow oCurRow = oRow( r );
				string sRowStyle = oCurRow.m_sRowStyle;
				// A row style set by SetRowStyle wins. Otherwise, in interlaced mode, odd indexes
				// (the second, fourth and later even-numbered rows) take the interlaced style and
				// the rest take the rows style.
				if( sRowStyle == null )
				{
					if( m_eInterlaceMode == EInterlaceMode.e_Interlaced && r % 2 == 1 )
					{
						sRowStyle = m_sInterlacedRowsStyle;
					}
					else
					{
						sRowStyle = m_sRowsStyle;
					}
				}

				// An empty prefix writes no id. Attributes from SetRowAttributes are inserted
				// before the style attribute.
				a_oBuilder.Append( "   <tr " + ( m_sRowIDPrefix != string.Empty ? "id='" + m_sRowIDPrefix + r.ToString() + "' " : string.Empty ) +  " " + oCurRow.m_sRowAttributes + " style='" + sRowStyle + "'>\n" );

				if( m_eRowsNumbering == ERowsNumbering.e_Number )
				{
					// Numbers are one-based: row index 0 shows 1.
					a_oBuilder.Append( "      <td style='"+ sRowStyle + ";width:10px'>"+ (r+1).ToString() + "</td>\n" );
				}

				for( int c = 0; c < m_oaColumns.Count; c++ )
				{
					CColumn oColumn = (CColumn)m_oaColumns[c];
					if( oColumn.m_bHidden )
						continue;

					CField oCurField = oField( r, c );

					string sFieldStyle = oCurField.m_sFieldStyle;
					// A field style set by SetFieldStyle replaces the whole computed style, so it
					// carries neither the row background nor the column alignment.
					if( sFieldStyle == null )
					{
						sFieldStyle = sRowStyle + ";text-align:" + sAlignText( oColumn.m_eAlignment );
					}

					string sValue = sField( oCurField.m_sValue, c );
					if( sValue == null || sValue == string.Empty )
					{
						// Empty values show the column's replacement text, "&nbsp;" when the short
						// AddColumn was used.
						sValue = oColumn.m_sEmptyString;
					}

					a_oBuilder.Append( "      <td style='" + sFieldStyle + 
						(oColumn.m_sWidth != string.Empty ? ";width:"+ oColumn.m_sWidth : "" ) +
						"'" +
						(oCurField.m_iColSpan > 1 ? " colspan='" + oCurField.m_iColSpan.ToString() + "'" : "" ) +
						">" + sValue + "</td>\n" );

					// Columns covered by a span are skipped whether hidden or not, so their own
					// fields are never rendered. With a span of 3 at column 1, columns 2 and 3 are
					// passed over.
					if( oCurField.m_iColSpan > 1 )
					{
						c += oCurField.m_iColSpan-1;
					}
				}
				a_oBuilder.Append( "   </tr>\n" );
			}
		}

		private string sAlignText( EAlign a_eAlign )
		{
			// Any alignment outside the three cases yields an empty string, giving "text-align:"
			// with no value.
			string sReturn = string.Empty;
			switch( a_eAlign )
			{
				case EAlign.e_Left:
					sReturn = "left";
					break;

				case EAlign.e_Center:
					sReturn = "center";
					break;

				case EAlign.e_Right:
					sReturn = "right";
					break;

			} // switch

			return sReturn;
		}

		private void PrepareStyles()
		{
			// When a font size is set, ";font-size:" plus the size is appended to the heading,
			// column-heading, row and interlaced-row styles; an empty size adds nothing.
			string sFontSize = csConvert.sValidString( m_sFontSize ) == string.Empty ? "" : ";font-size:" + m_sFontSize;

			m_sHeadingStyle += sFontSize;
			m_sColumnHeadingStyle += sFontSize;
			m_sRowsStyle += sFontSize;
			m_sInterlacedRowsStyle += sFontSize;
		}

		//##################################################################################
		//							nested classes and enums
		//==================================================================================
        
        public enum ERowsNumbering
		{
			e_NoNumbering = 0,
			e_Number
		}

		public enum EAlign
		{
			e_Left = 0,
			e_Center,
			e_Right
		}

		public enum EInterlaceMode
		{
			e_NoInterlace = 0,
			e_Interlaced
		}


		/// <summary>
		/// Holds column settings; AddColumn overwrites every default here except m_bHidden.
		/// </summary>
		private class CColumn
		{
			public string m_sHeading = string.Empty;
			public EAlign m_eAlignment = EAlign.e_Center;

			public int m_iMaxLength = -1;
			public string m_sEmptyString = "-";
			public string m_sWidth = string.Empty;
			public bool m_bHidden = false;
		}

		private class CRow
		{
			public ArrayList m_oaFields = new ArrayList();
			/// <summary>
			/// Null means the row style comes from the table's row or interlaced style at render
			/// time.
			/// </summary>
			public string m_sRowStyle = null;
			public string m_sRowAttributes = string.Empty;
		}

		private class CField
		{
			/// <summary>
			/// Defaults to an empty string, so a cell that is never set shows the column's
			/// empty-value text.
			/// </summary>
			public string m_sValue = string.Empty;
			/// <summary>
			/// A span of 1 writes no colspan attribute.
			/// </summary>
			public int m_iColSpan = 1;
			/// <summary>
			/// Null means the style is built from the row style and the column alignment.
			/// </summary>
			public string m_sFieldStyle = null;
		}
    }
}
