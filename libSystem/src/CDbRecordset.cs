using System;
using System.Collections;

namespace libSystem
{
	/// <summary>
	/// A recordset is used to "ferry" records from the database
	/// to your program. You use a recordset definition first to
	/// create the proper instance of a record from the record list
	/// that is created in your program, then to add them to the recordset
	/// FIELDS: 
	/// a_oRecordDefinition - required. This describes the record using a "fieldset"
	///        and is used to create CDbRecrord objects
	/// METHODS:
	///     bGetWhere(database, where clause, order by string) - gets records from the
	///        database based on the given parameters. Note that {where clause} and {order by}
	///        are both just the parameters after WHERE and ORDER BY in a standard SQL statement
	///     bGet(database, {select}) - Gets records based on a select statement passed directly
	///		  as the select parameter. Maint be a complete select statement, or if you are not
	///       useing the ADO.NET classes, the actual RAW sql text.
	///     nCount() - the number of records in the recordset
	///     oRecord(integer index) - returns the record at the index.
	///       Because different database objects require access to records in different ways your
	///       recordset should enumerate properly. This is implemented now 
	///       by oTableRecord() for actual database upate/insert/delete methods
	///       and oViewRecord() for viewing, updating and adding records.
	///     
	/// </summary>
	public class CDbRecordset : IEnumerator, IEnumerable
	{
		CDbRecordDefinition			m_oRecordDefinition=null;
		ArrayList					m_oaRecords = new ArrayList();
		int m_iPosition=-1;


		/// <summary>
		/// Create a recordset - requires database recorddefinition
		/// </summary>
		public CDbRecordset(CDbRecordDefinition a_oRecordDefinition)
		{
			m_oRecordDefinition = a_oRecordDefinition;
		}

		public CDbRecordset(CDbRecordDefinition a_oRecordDefinition, csDatabase a_oDatabase, 
			string a_sWhere)
		{
			m_oRecordDefinition = a_oRecordDefinition;
			bGetWhere(a_oDatabase, a_sWhere);
		}

		public CDbRecordset(CDbRecordDefinition a_oRecordDefinition, csDatabase a_oDatabase, 
			string a_sWhere, string a_sOrderBy)
		{
			m_oRecordDefinition = a_oRecordDefinition;
			bGetWhere(a_oDatabase, a_sWhere, a_sOrderBy);
		}

		/// <summary>
		/// Limit the view of your ViewSet records
		/// to only a certain substable. To do this, send
		/// the ViewSet and the table def of the subtable
		/// </summary>
		public CDbRecordset(CDbRecordset a_oViewSet, CDbTableDefinition a_oSubTable)
		{
			if(!(a_oViewSet.oRecordDefinition.GetType() == typeof(CDbViewDefinition)))
			{
				throw new Exception("The passed recordset is not a set of ViewRecords");
			}

			CDbViewDefinition l_oViewDef = (CDbViewDefinition)a_oViewSet.oRecordDefinition;
			if(!(l_oViewDef.bHasTable(a_oSubTable)))
			{
				throw new Exception("The passed table def is not part of the recordset view");
			}
			m_oRecordDefinition = a_oSubTable;

			for(int i=0; i< a_oViewSet.nCount; i++)
			{
				CDbViewRecord l_oRecord = a_oViewSet.oViewRecord(i);
				m_oaRecords.Add(l_oRecord.oTableRecord(a_oSubTable));
			}
		}


		public static int nDeleteWhere(csDatabase a_oDatabase, CDbTableDefinition a_oTableDefinition, string a_sWhere)
		{
			string l_sSQL =
				"DELETE FROM " + (string)a_oTableDefinition +
				" WHERE " + a_sWhere;
			return(a_oDatabase.Command(l_sSQL));
		}

		public ArrayList oaRecords()
		{
			ArrayList l_aRecords = new ArrayList();
			foreach(CDbRecord l_ODbRecord in m_oaRecords)
			{
				l_aRecords.Add(l_ODbRecord);
			}
			return l_aRecords;
		}

		/// <summary>
		/// Gets records based on a Where clause
		/// </summary>
		public bool bGetWhere(csDatabase a_oDatabase, string a_sWhere, string a_sOrderBy)
		{
			string l_sSQLSelect = 
				"SELECT " + m_oRecordDefinition.sSelectFields() +" FROM " +
				m_oRecordDefinition.sSelectFrom();
			if(a_sWhere!=null && a_sWhere!=string.Empty)
			{
				l_sSQLSelect = l_sSQLSelect + " WHERE (" + a_sWhere + ")";
			}
			if(a_sOrderBy!=null && a_sOrderBy!=string.Empty)
			{
				l_sSQLSelect = l_sSQLSelect + " ORDER BY " + a_sOrderBy;
			}

			return bGet(a_oDatabase, l_sSQLSelect);
		}

		public bool bGetWhere(csDatabase a_oDatabase, string a_sWhere)
		{
			return bGetWhere(a_oDatabase, a_sWhere, null);
		}

		public bool bGet(csDatabase a_oDatabase, string a_sSelect)
		{
			m_oaRecords.Clear();

			System.Data.SqlClient.SqlDataReader l_iReader = a_oDatabase.DataReader(a_sSelect);
			try
			{
				while(l_iReader.Read()) // Loop through each row
				{
					CDbRecord l_odbRecord = m_oRecordDefinition.oCreateRecord();
					l_odbRecord.SetFields(l_iReader);
					m_oaRecords.Add(l_odbRecord);
				}
			}
			finally
			{
				l_iReader.Close();
			}
			if(m_oaRecords.Count>0)
			{
				return true;
			}
			else
				return false;
		}

		//number of records
		public int nRecords()
		{
			return(m_oaRecords.Count);
		}

		//return one record
		public CDbRecord oRecord(int a_nRecord)
		{
			CDbRecord l_oRecord = (CDbRecord)m_oaRecords[a_nRecord];
			return l_oRecord;
		}

		public CDbTableRecord oTableRecord(int a_nRecord)
		{
			CDbTableRecord l_oRecord = (CDbTableRecord)m_oaRecords[a_nRecord];
			return l_oRecord;
		}

		public CDbViewRecord oViewRecord(int a_nRecord)
		{
			CDbViewRecord l_oRecord = (CDbViewRecord)m_oaRecords[a_nRecord];
			return l_oRecord;
		}

		//number of records
		public int nCount
		{
			get { return(m_oaRecords.Count); }
		}

		//record definition
		public CDbRecordDefinition oRecordDefinition
		{
			get { return(m_oRecordDefinition); }
		}
		public IEnumerator GetEnumerator()
		{
			return m_oaRecords.GetEnumerator();
		}

		public bool MoveNext()
		{
			m_iPosition++;
			if(m_iPosition < m_oaRecords.Count)
			{
				return true;
			}
			else
			{
				m_iPosition = -1;
				return false;
			}
		}

		public void Reset()
		{
			m_iPosition=-1;
		}

		public object Current
		{
			get { return(m_oaRecords[m_iPosition]); }
		}
	}
}
