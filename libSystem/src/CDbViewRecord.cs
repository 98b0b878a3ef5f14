/**************************************************************/
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

/**************************************************************/
namespace libSystem
{
	public abstract class CDbRecord
	{
		/// <summary>
		/// Gives field count, index lookup by definition or SQL name, and field types; every typed
		/// accessor and type check goes through it.
		/// </summary>
		private CDbRecordDefinition 	m_oRecordDefinition = null;

		public CDbRecord(CDbRecordDefinition a_oRecordDefinition)
		{
			m_oRecordDefinition = a_oRecordDefinition;
		}

		public       int 					nFields(){ return m_oRecordDefinition.nFields(); }
		public abstract object				oField(int a_nField);
		/// <summary>
		/// Turns the definition into an index through the record definition, then uses the abstract
		/// indexed getter that subclasses supply.
		/// </summary>
		public       object					oField(CDbFieldDefinition a_oFieldDefinition){ return oField(m_oRecordDefinition.nField(a_oFieldDefinition)); }

		public abstract void SetFields(SqlDataReader a_oReader);
		public       void SetField(CDbFieldDefinition a_oFieldDefinition, object a_oValue){ SetField(m_oRecordDefinition.nField(a_oFieldDefinition), a_oValue); }
		public abstract void SetField(int a_nField, object a_oValue);
		/// <summary>
		/// For each field of this record, finds the source field with the same SQL name, so the two
		/// records may order their fields differently.
		/// </summary>
		public       void CopyRecordBySqlNames(CDbRecord a_oSource)
		{
			for(int nField = 0; nField < nFields(); nField++)
			{
				string sFieldName = m_oRecordDefinition.oField(nField).sSqlName();
				int nSourceIndex  = a_oSource.oRecordDefinition().nFieldBySqlName(sFieldName);

				SetField(nField, a_oSource.oField(nSourceIndex));
			}
		}
       
		/// <summary>
		/// Copies by position over this record's field count, so the source needs at least that
		/// many fields in the same order.
		/// </summary>
		public void CopyRecordByIndexes(CDbRecord a_oSource)
		{
			for(int nField = 0; nField < nFields(); nField++)
			{
				SetField(nField, a_oSource.oField(nField));
			}
		}

		/// <summary>
		/// Copies the other way from CopyRecordBySqlNames: it fills the given record from this one,
		/// matched by SQL name and in the partial record's own field order. It throws on the first
		/// partial field this record lacks.
		/// </summary>
		public void FillPartialRecord(CDbRecord ao_oPartialRecord)
		{
			CDbRecordDefinition   oPartialDef = ao_oPartialRecord.oRecordDefinition();
			for(int i=0; i<oPartialDef.nFields(); i++)
			{
				string sFieldName = oPartialDef.oField(i).sSqlName();

				int nField = m_oRecordDefinition.nFieldBySqlName(sFieldName);
				if(nField < 0)
				{
					throw new Exception("Field ["+sFieldName+"], is not found in this record");
				}
				ao_oPartialRecord.SetField(i, oField(nField));
			}
		}

		public       CDbRecordDefinition        oRecordDefinition(){ return m_oRecordDefinition; }

		/// <summary>
		/// Only exactly one matching row counts as success. With zero or several rows, this record
		/// is reset and false is returned.
		/// </summary>
		public bool bGetRecord(csDatabase a_oDBConnection, string a_sWhere)
		{
			CDbRecordset oRecord = new CDbRecordset(oRecordDefinition(), a_oDBConnection, a_sWhere);
			if(oRecord.nCount != 1)
			{
				Reset();
				return false;
			}
			CopyRecordBySqlNames(oRecord.oRecord(0));
			return true;
		}

		/// <summary>
		/// Does nothing by default; CDbViewRecord overrides it to reset each of its table records.
		/// </summary>
		public virtual void Reset(){}

		public int iField(int a_nField)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Int);
			return csConvert.ToInt32(oField(a_nField));
		}
		public int iField(CDbFieldDefinition a_oFieldDefinition){ return iField(m_oRecordDefinition.nField(a_oFieldDefinition)); }

		public double fField(int a_nField)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Float);
			return csConvert.ToDouble(oField(a_nField));
		}
		public double fField(CDbFieldDefinition a_oFieldDefinition){ return fField(m_oRecordDefinition.nField(a_oFieldDefinition)); }

		public bool bField(int a_nField)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Bit);
			// Only an integer value of exactly 1 reads as true. For example, 1 gives true, while 0
			// or 2 give false.
			return csConvert.ToInt32(oField(a_nField)) == 1 ? true : false;
		}
		public bool bField(CDbFieldDefinition a_oFieldDefinition){ return bField(m_oRecordDefinition.nField(a_oFieldDefinition)); }

		/// <summary>
		/// Accepts both Text and VarChar fields; a null value reads as an empty string rather than
		/// null.
		/// </summary>
		public string sField(int a_nField)
		{
			VerifyFieldTextType(a_nField);
			object o = oField(a_nField);
			if(o == null)
			{
				return String.Empty;
			}
			return csConvert.DatabaseToString(o);
		}
		public string sField(CDbFieldDefinition a_oFieldDefinition){ return sField(m_oRecordDefinition.nField(a_oFieldDefinition)); }

		public DateTime dField(int a_nField)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_DateTime);
			return Convert.ToDateTime(oField(a_nField));
		}
		public DateTime dField(CDbFieldDefinition a_oFieldDefinition){ return dField(m_oRecordDefinition.nField(a_oFieldDefinition)); }

		public byte[] iaField(int a_nField)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Image);
			object o = oField(a_nField);
			// A database NULL in an image field comes back as a null array.
			if(o.GetType() == typeof(DBNull))
				return null;
			return (byte[])o;
		}
		public byte[] iaField(CDbFieldDefinition a_oFieldDefinition){ return iaField(m_oRecordDefinition.nField(a_oFieldDefinition)); }

		public void SetField(int a_nField, int a_iValue)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Int);
			// The cast to object selects the abstract SetField(int, object) overload instead of
			// calling this int overload again; the same holds for every typed setter below.
			SetField(a_nField, (object)a_iValue);
		}
		public void SetField(CDbFieldDefinition a_oFieldDefinition, int a_iValue){ SetField(m_oRecordDefinition.nField(a_oFieldDefinition), a_iValue); }

		public void SetField(int a_nField, double a_fValue)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Float);
			SetField(a_nField, (object)a_fValue);
		}
		public void SetField(CDbFieldDefinition a_oFieldDefinition, double a_fValue){ SetField(m_oRecordDefinition.nField(a_oFieldDefinition), a_fValue); }

		public void SetField(int a_nField, bool a_bValue)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Bit);
			SetField(a_nField, (object)a_bValue);
		}
		public void SetField(CDbFieldDefinition a_oFieldDefinition, bool a_bValue){ SetField(m_oRecordDefinition.nField(a_oFieldDefinition), a_bValue); }

		public void SetField(int a_nField, DateTime a_dValue)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_DateTime);
			SetField(a_nField, (object)a_dValue);
		}
		public void SetField(CDbFieldDefinition a_oFieldDefinition, DateTime a_dValue){ SetField(m_oRecordDefinition.nField(a_oFieldDefinition), a_dValue); }

		public void SetField(int a_nField, string a_sValue)
		{
			VerifyFieldTextType(a_nField);
			SetField(a_nField, (object)a_sValue);
		}
		public void SetField(CDbFieldDefinition a_oFieldDefinition, string a_sValue){ SetField(m_oRecordDefinition.nField(a_oFieldDefinition), a_sValue); }

		public void SetField(int a_nField, byte[] a_iaValue)
		{
			VerifyFieldType(a_nField, CDbFieldDefinition.EType.e_Image);
			SetField(a_nField, (object)a_iaValue);
		}
		public void SetField(CDbFieldDefinition a_oFieldDefinition, byte[] a_iaValue){ SetField(m_oRecordDefinition.nField(a_oFieldDefinition), a_iaValue); }

		/// <summary>
		/// Requires an exact type match with no widening, so for example an int cannot be read from
		/// a Float field.
		/// </summary>
		protected void VerifyFieldType(int a_nField, CDbFieldDefinition.EType a_eType)
		{
			if(m_oRecordDefinition.oField(a_nField).eType() != a_eType)
			{
				throw new Exception("Field type does not match");
			}
		}

		protected void VerifyFieldTextType(int a_nField)
		{
			CDbFieldDefinition.EType eType = m_oRecordDefinition.oField(a_nField).eType();
			if(eType != CDbFieldDefinition.EType.e_Text && eType != CDbFieldDefinition.EType.e_VarChar)
			{
				throw new Exception("Field type does not match");
			}
		}

		/// <summary>
		/// Renders a field as text for SQL: bits through BoolToBit, dates through DateTimeToString,
		/// numbers through ToString, and text through StringToDatabase. Image fields, and any type
		/// not listed, throw.
		/// </summary>
		protected string sFieldDBValue(int a_nField)
		{
			switch(m_oRecordDefinition.oField(a_nField).eType())
			{
				case CDbFieldDefinition.EType.e_Bit:
					return csConvert.BoolToBit(this.bField(a_nField)).ToString();
				case CDbFieldDefinition.EType.e_DateTime:
					return csConvert.DateTimeToString(dField(a_nField));
				case CDbFieldDefinition.EType.e_Float:
					return fField(a_nField).ToString();
				case CDbFieldDefinition.EType.e_Int:
					return iField(a_nField).ToString();
				case CDbFieldDefinition.EType.e_Text:
				case CDbFieldDefinition.EType.e_VarChar:
					return csConvert.StringToDatabase(sField(a_nField));
				case CDbFieldDefinition.EType.e_Image:
					throw new Exception("Can't convert image to string");
				default: throw new Exception("Unknown type");
			}
		}
	}

	/// <summary>
	/// A view record that combines one table record per table definition of the view. The view's
	/// field indexes run flat across these table records in definition order.
	/// </summary>
	public class CDbViewRecord : CDbRecord
	{
		/// <summary>
		/// Holds CDbTableRecord objects in the order of the view definition's tables;
		/// GetRecordAndFieldIndexes relies on this order.
		/// </summary>
		private ArrayList       m_oaTableRecords = new ArrayList();

		public CDbViewRecord(CDbViewDefinition a_oDefinition) : base(a_oDefinition)
		{
			for(int i=0; i<a_oDefinition.nTableDefinitions(); i++)
			{
				m_oaTableRecords.Add(a_oDefinition.oTableDefinition(i).oCreateRecord());
			}
		}

		public override void SetFields(SqlDataReader a_oReader)
		{
			// Every table record reads its values from the same current row of the reader, one
			// after another in table order.
			for(int i=0; i<nTableRecords(); i++)
			{
				oTableRecord(i).SetFields(a_oReader, true);
			}
		}

		/// <summary>
		/// Maps the flat view index to a table record and a field within it, then reads from that
		/// table record.
		/// </summary>
		public override object oField(int a_nField)
		{
			int nRecord;
			int nFieldInRecord;
			GetRecordAndFieldIndexes(a_nField, out nRecord, out nFieldInRecord);
			return oTableRecord(nRecord).oField(nFieldInRecord);
		}

		public override void SetField(int a_nField, object a_oValue)
		{
			int nRecord;
			int nFieldInRecord;
			GetRecordAndFieldIndexes(a_nField, out nRecord, out nFieldInRecord);
			oTableRecord(nRecord).SetField(nFieldInRecord, a_oValue);
		}

		public int						nTableRecords(){ return m_oaTableRecords.Count; }

		public CDbTableRecord			oTableRecord(int a_nRecord)
		{
			return (CDbTableRecord)m_oaTableRecords[a_nRecord];
		}
		/// <summary>
		/// Matches on table name, and the first match wins; if no table name matches, it throws.
		/// </summary>
		public CDbTableRecord			oTableRecord(CDbTableDefinition a_oDefinition)
		{
			for(int i=0; i<nTableRecords(); i++)
			{
				CDbTableRecord oRecord = oTableRecord(i);
				if(oRecord.oTableDefinition().sName() == a_oDefinition.sName())
				{
					return oRecord;
				}
			}
			throw new Exception("The definition does not match any of the internal records");
		}

		/// <summary>
		/// Calls the base reset, then clears each table record.
		/// </summary>
		public override		void				Reset()
		{
			base.Reset();
			for(int i=0; i<nTableRecords(); i++)
			{
				oTableRecord(i).Reset();
			}
		}

		/// <summary>
		/// Subtracts each table record's field count until the index fits. For example, with tables
		/// of 3 and 4 fields, view field 5 becomes 5-3=2 in record 1. An index past the last table
		/// makes the ArrayList indexer throw.
		/// </summary>
		private void GetRecordAndFieldIndexes(int a_nField, out int ao_nRecord, out int ao_nField)
		{
			ao_nField  = a_nField;
			ao_nRecord = 0;

			while(ao_nField >= oTableRecord(ao_nRecord).nFields())
			{
				ao_nField -= oTableRecord(ao_nRecord).nFields();
				ao_nRecord++;
			}
		}
	}
}
