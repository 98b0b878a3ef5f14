/*
 * Presents several table definitions as one read-only record definition for a multi-table SELECT.
 * The constructor stores the tables in the given order in an ArrayList, and every field query
 * walks that list. nFields sums the per-table counts, and oField maps a flat index to a
 * table-local one. sSelectFields lists each field as "name AS alias", and sSelectFrom joins the
 * table names with commas, with no join condition. Records built from it are CDbViewRecord
 * objects, and bEditable always reports false.
 */
using System;
using System.Collections;
using System.Text;

namespace libSystem
{
  public class CDbViewDefinition : CDbRecordDefinition
  {
    public CDbViewDefinition( params CDbTableDefinition[] a_oaTableDefinitions )
    {
      // Order matters: fields of earlier tables get lower flat indexes in oField and come first in
      // sSelectFields.
      for ( int i = 0 ; i < a_oaTableDefinitions.Length ; i++ )
      {
        AddTableDefinition( a_oaTableDefinitions[ i ] );
      }
    }
    
    public override int nFields()
    {
      int nResult = 0;
      for ( int i = 0 ; i < nTableDefinitions() ; i++ )
      {
        nResult += oTableDefinition( i ).nFields();
      }
      return nResult;
    }
    
    public override CDbFieldDefinition oField( int a_nField )
    {
      // Valid indexes run from 0 to the summed field count minus one.
      if ( a_nField < 0 || a_nField >= nFields() )
      {
        throw new Exception( "Invalid field index (" + a_nField.ToString() + ")" );
      }
      
      int nField = a_nField;
      // Subtracts each table's count until the index falls inside a table. Example: with tables of
      // 3 and 4 fields, index 5 is not below 3, so it becomes 2, which is below 4, giving field 2
      // of the second table.
      for ( int i = 0 ; i < nTableDefinitions() ; i++ )
      {
        CDbTableDefinition oTableDef = oTableDefinition( i );
        if ( nField < oTableDef.nFields() )
        {
          return oTableDef.oField( nField );
        }
        nField -= oTableDef.nFields();
      }
      
      return null;
    }

    public override string sSelectFields()
    {
      StringBuilder sbFields = new StringBuilder();
      for ( int i = 0 ; i < nTableDefinitions() ; i++ )
      {
        CDbTableDefinition oTableDef = oTableDefinition( i );
        for ( int j = 0 ; j < oTableDef.nFields() ; j ++ )
        {
          // A comma goes before every field except the first field of the first table.
          if ( j > 0 || i > 0 )
          {
            sbFields.Append(", ");
          }
          CDbFieldDefinition oFieldDef = oTableDef.oField( j );
          sbFields.Append( oFieldDef.sSqlName() + " AS " + oFieldDef.sAlias() + " " );
        }
      }
      
      return sbFields.ToString();
    }
    
    public override string sSelectFrom()
    {
      string sFrom = string.Empty;
      for ( int i = 0 ; i < nTableDefinitions() ; i++ )
      {
        if ( i > 0 )
        {
          sFrom += ", ";
        }
        sFrom += oTableDefinition( i ).sName();
      }
      
      return sFrom;
    }

    public override bool bEditable()
    {
      return false;
    }
    
    public override CDbRecord oCreateRecord()
    {
      return new CDbViewRecord( this );
    }

    // Table Definitions 
    public int nTableDefinitions()
    {
      return m_oaTableDefinitions.Count;
    }
    
    public CDbTableDefinition oTableDefinition( int a_nTable )
    {
      return (CDbTableDefinition)m_oaTableDefinitions[ a_nTable ];
    }
    
    public bool bHasTable( CDbTableDefinition a_oTableDef )
    {
      for ( int i = 0 ; i < nTableDefinitions() ; i ++ )
      {
        // Tables are matched by name, not by reference, so a different definition object with the
        // same name counts as present.
        if ( oTableDefinition( i ).sName() == a_oTableDef.sName() )
        {
          return true;
        }
      }
      
      return false;
    }
    
    private void AddTableDefinition( CDbRecordDefinition a_oDefinition )
    {
      m_oaTableDefinitions.Add( a_oDefinition );
    }
    
    private ArrayList m_oaTableDefinitions = new ArrayList();
  }
}
