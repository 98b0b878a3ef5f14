/*
 * Describes a database as a name plus an ordered list of table definitions. Derived classes add
 * tables through RegisterTable, and callers read them back by zero-based index.
 */
using System;
using System.Collections;

namespace libSystem
{
	public class CDbDefinition
	{
		public CDbDefinition( string a_sName )
		{
			m_sName = a_sName;
		}


		public int							nTables()
		{
			return m_oaTables.Count;
		}


		public CDbTableDefinition	oTable( int a_nTable )
		{
			// Valid indexes run from 0 to nTables()-1; any other index throws before the cast.
			if( a_nTable < 0 || a_nTable >= m_oaTables.Count )
			{
				throw new Exception( "Invalid table index ("+a_nTable.ToString()+")" );
			}
			return (CDbTableDefinition)m_oaTables[a_nTable];
		}


		public string						sName()
		{
			return m_sName;
		}

		
		protected	void					RegisterTable( CDbTableDefinition a_oTable )
		{
			m_oaTables.Add(a_oTable);
		}



		private string		m_sName			= string.Empty;
		private ArrayList	m_oaTables		= new ArrayList();
	}
}
