/*
 * Describes one database table: it selects all columns from the table name, is always editable and
 * creates CDbTableRecord instances bound to itself. Its field list can only be filled by derived
 * classes through RegisterField. A field's index is its registration position, which nField,
 * nFieldBySqlName and nIdentityField all rely on.
 */
using System;
using System.Collections;

namespace libSystem
{
    public class CDbTableDefinition : CDbRecordDefinition
    {
        private string m_sName = string.Empty;
        private ArrayList m_oaFields = new ArrayList();

        /// <summary>
        /// Creates a new dbTableDefinition
        /// </summary>
        /// <param name="a_sName">The name of the datatable</param>
        public CDbTableDefinition(string a_sName)
        {
            m_sName = a_sName;
        }

        public override int nFields()
        {
            return m_oaFields.Count;
        }

        public override CDbFieldDefinition oField(int a_nField)
        {
            // Negative or too-large indices are rejected with an exception that names the index,
            // so callers iterating up to nFields() stay in range.
            if (a_nField < 0 || a_nField >= m_oaFields.Count)
            {
                throw new Exception("Invalid field index (" + a_nField.ToString() + ")");
            }
            return (CDbFieldDefinition)m_oaFields[a_nField];
        }

        public override string sSelectFields()
        {
            return "*";
        }

        public override string sSelectFrom()
        {
            return m_sName;
        }

        public override bool bEditable()
        {
            return true;
        }

        public override CDbRecord oCreateRecord()
        {
            return new CDbTableRecord(this);
        }

        public string sName()
        {
            return m_sName;
        }

        public int nIdentityField()
        {
            // Returns the position of the first field flagged as identity, or -1 when there is
            // none, as on a table with no registered fields.
            for (int i = 0; i < m_oaFields.Count; i++)
            {
                if (oField(i).bIsIdentity())
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Lets a definition be passed wherever a string is expected, yielding the table name.
        /// </summary>
        public static implicit operator string(CDbTableDefinition a_oDefinition)
        {
            return a_oDefinition.sName();
        }

        /// <summary>
        /// protected!!!
        /// </summary>
        /// <param name="a_oField"></param>
        protected void RegisterField(CDbFieldDefinition a_oField)
        {
            m_oaFields.Add(a_oField);
        }
    }
}
