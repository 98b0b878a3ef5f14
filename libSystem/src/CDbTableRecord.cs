/*
 * Holds one table row as an object array in the same order as the table definition's fields, and
 * turns it into parameterized INSERT, UPDATE and DELETE commands run through csDatabase. Values
 * come from defaults at construction, from a SqlDataReader, or from SetField calls. The write
 * methods read that array and either skip null slots or write them as null, and they treat the
 * identity column specially. After a successful insert the new key is read back into the array and
 * m_bSetFromReader is set, which from then on stops SetField from changing the identity column.
 * Reset and Delete clear both the array and that flag.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Text;

namespace libSystem
{
    public class CDbTableRecord : CDbRecord
    {
        public CDbTableRecord(CDbTableDefinition a_oTableDefinition)
            : base(a_oTableDefinition)
        {
            // One slot per field definition; a null slot means the value was never set, and the
            // write methods skip it or reject it depending on the field's nullability.
            m_oaFields = new Object[a_oTableDefinition.nFields()];
            // Must come after the allocation above, because it writes default values into the
            // array.
            SetDefaultValues();
        }
		
        public override void SetFields(SqlDataReader a_oReader)
        {
            // Reads columns by plain field name; the overload below can look them up by alias
            // instead.
            SetFields(a_oReader, false);
        }

        /// <summary>
        /// the function sets the fields by the reader.
        /// It will check if the a_oReader is containing less fields then the record definition.
        /// If so then a list is built to see which fields actually exist.
        /// All the non-existing ones will be skipped.
        /// if the a_bUseAlias is true then the SqlName is used insteas of the simple name (Name)
        /// </summary>
        /// <param name="a_oReader"></param>
        /// <param name="a_bUseAlias"></param>
        public void SetFields(SqlDataReader a_oReader, bool a_bUseAlias)
        {
            bool bSkip = false;
            // Used only as a set of the reader's column names, with each name as both key and
            // value; a reader with two columns of the same name makes Add throw, since SortedList
            // keys must be unique.
            SortedList oaAliases = new SortedList();
            // Names are checked only when the reader has fewer columns than the definition has
            // fields; with equal or more columns every defined name is read directly, and a name
            // the reader lacks makes the reader's indexer throw.
            if (a_oReader.FieldCount < oRecordDefinition().nFields ())
            {
                for (int i = 0; i < a_oReader.FieldCount; i++)
                    oaAliases.Add(a_oReader.GetName(i), a_oReader.GetName(i));
                bSkip = true;
            }


            // Example: the definition has fields A, B, C, D and the reader returns A, B, D; bSkip
            // is true, so C keeps its previous value (its default or null) and the other three are
            // copied. A SQL NULL arrives as DBNull.Value, not null, so the write methods treat it
            // as a set value.
            for (int i = 0; i < oRecordDefinition().nFields(); i++)
            {
                CDbFieldDefinition oField = oRecordDefinition(). oField(i) as CDbFieldDefinition;
                // With a_bUseAlias, sAlias() is used both for the presence check and for the read.
                string sName = a_bUseAlias ? oField.sAlias() : oField.sName();
                if (bSkip)
                {
                    if (oaAliases.IndexOfKey (sName) >= 0)  //use as a list only
                        m_oaFields[i] = a_oReader[sName];
                }
                else
                    m_oaFields[i] = a_oReader[sName];
            }
            // Marks the record as loaded from the database, which makes SetField refuse the
            // identity column.
            m_bSetFromReader = true;
        }

        public override Object oField(int a_nField)
        {
            // Returns the raw slot: null if never set, DBNull.Value if it was read from a NULL
            // column.
            return m_oaFields[a_nField];
        }

        public override void SetField(int a_nField, Object a_oValue)
        {
            // Editability is checked on every call, before the identity rule.
            if (!oRecordDefinition().bEditable())
                throw new Exception("Can't set a field of a record that is not editable");
            // The identity column can be set only while the record has not come from a reader or
            // an insert; after Reset it can be set again.
            if (m_bSetFromReader && oRecordDefinition().oField(a_nField).bIsIdentity())
                throw new Exception("Can't set an identity field");
            m_oaFields[a_nField] = a_oValue;
        }

        public CDbTableDefinition oTableDefinition()
        {
            // The constructor takes a CDbTableDefinition, which is the type this cast expects
            // oRecordDefinition to return.
            return (CDbTableDefinition)oRecordDefinition();
        }

        public void Insert(csDatabase a_oConnection)
        {
            if (!oTableDefinition().bEditable())
                throw new Exception("Can't insert a record. table is not editable");
            //*********************************
            //Find identity field
            int nIdentityField = oTableDefinition().nIdentityField();
            //*********************************
            //Building Insert Into statement
            ArrayList oaParams = new ArrayList();
            // The column list and the value list are built side by side so their order matches.
            string sNames = string.Empty;
            string sValues = string.Empty;
            bool bAddComma = false;
            for (int i = 0; i < oTableDefinition().nFields(); i++)
            {
                CDbFieldDefinition oField = oTableDefinition().oField(i) as CDbFieldDefinition;
                // A null identity is expected, because the database assigns it. Any other null
                // field is allowed only if the definition lets it be null, and it is then left out
                // of the statement.
                if (null == m_oaFields[i])
                {
                    if (i != nIdentityField && !oField.bCanBeNull())
                        throw new Exception("The value of [" + oField.sName() + "] should not be null");
                    continue;
                }
                //******************************************
                //From here the field have a value and it's not null
                if (i == nIdentityField)
                    throw new Exception("BUG - The identity field should have not been set");
                // A comma goes before every item except the first.
                if (bAddComma)
                {
                    sNames += ", ";
                    sValues += ", ";
                }
                sNames += "[" + oField.sName() + "]";
                // Parameters are named by field index (field 3 becomes @p3), so their names stay
                // unique whatever the column names are.
                sValues += "@p" + i;
                oaParams.Add(new SqlParameter("@p" + i, m_oaFields[i]));
                bAddComma = true;
            }
            // bAddComma also records that at least one column was written.
            if (!bAddComma)
                throw new Exception("All fields are null, nothing to do here");
            //******************************************
            //Creating the statement
            string SQL = "INSERT INTO [" + oTableDefinition().sName() + "] (" + sNames + ") VALUES (" + sValues + ");";
            // Example: table T with identity Id at index 0 and Name at index 1 gives INSERT INTO
            // [T] ([Name]) VALUES (@p1);SELECT [Id] FROM [T] WHERE [Id]=SCOPE_IDENTITY(), so the
            // reader's result set is the new key.
            if (nIdentityField >= 0)
            {
                string cIdentityName = oTableDefinition().oField(nIdentityField).sName ();
                SQL += "SELECT [" + cIdentityName + "] FROM [" + oTableDefinition().sName() + "] WHERE [" + cIdentityName + "]=SCOPE_IDENTITY()";
            }
            //******************************************
            //Actually Executing
            SqlCommand oCommand = new SqlCommand(SQL);
            for (int i = 0; i < oaParams.Count; i++)
                oCommand.Parameters.Add((SqlParameter)oaParams[i]);
            // DataReader is used rather than Command so the row from the SELECT can be read back.
            SqlDataReader oReader = a_oConnection.DataReader(oCommand);

            if (nIdentityField >= 0)
            {
                //get the identity field
                oReader.Read();
                // The first row of the SELECT holds the new key, looked up by the identity
                // column's name.
                m_oaFields[nIdentityField] = oReader[oTableDefinition().oField(nIdentityField).sName()];
            }
            oReader.Close ();
            // From here on SetField refuses the identity column, and Update and Delete can find
            // the row by the stored key.
            m_bSetFromReader = true;
        }

        public void Insert2(csDatabase a_oConnection)
        {
            //Used @XXX nameing convention
            if (!oTableDefinition().bEditable())
                throw new Exception("Can't insert a record. table is not editable");
            //*********************************
            //Find identity field
            int nIdentityField = oTableDefinition().nIdentityField();
            //*********************************
            //Building Insert Into statement
            ArrayList oaParams = new ArrayList();
            string SQL = "INSERT INTO " + oTableDefinition().sName() + "(";
            string sValues = " VALUES(";
            bool bAddComma = false;
            for (int i = 0; i < oTableDefinition().nFields(); i++)
            {
                CDbFieldDefinition oField = oTableDefinition().oField(i) as CDbFieldDefinition;
                if (null == m_oaFields[i])
                {
                    if (i != nIdentityField && !oField.bCanBeNull())
                        throw new Exception("The value of [" + oField.sName() + "] should not be null");
                    continue;
                }
                //******************************************
                //From here the field have a value and it's not null
                if (i == nIdentityField)
                    throw new Exception("BUG - The identity field should have not been set");
                if (bAddComma)
                {
                    SQL += ", ";
                    sValues += ", ";
                }
                bAddComma = true;
                string sName = oField.sName();
                SQL += sName;
                sValues += "@" + sName;
                // this.oField(i) returns the same array slot that the null check above tested.
                oaParams.Add(new SqlParameter("@" + sName, this.oField(i)));
            }
            if (!bAddComma)
                throw new Exception("All fields are null, nothing to do here");
            //******************************************
            //Creating the statement
            SQL += ")" + sValues + ");";
            if (nIdentityField >= 0)
            {
                //Handling the identity field
                string cIdentityName = oTableDefinition().oField(nIdentityField).sName();
                // The leading space separates the SELECT from the INSERT's closing semicolon.
                SQL += " SELECT [" + cIdentityName + "] FROM [" + oTableDefinition().sName() + "] WHERE [" + cIdentityName + "]=SCOPE_IDENTITY()";
            }
            //******************************************
            //Actually Executing
            SqlCommand oCommand = new SqlCommand(SQL);
            for (int i = 0; i < oaParams.Count; i++)
                oCommand.Parameters.Add((SqlParameter)oaParams[i]);
            SqlDataReader oReader = a_oConnection.DataReader(oCommand);

            if (nIdentityField >= 0)
            {
                //get the identity field
                oReader.Read();
                m_oaFields[nIdentityField] = oReader[oTableDefinition().oField(nIdentityField).sName()];
            }
            oReader.Close();
            m_bSetFromReader = true;
        }

        /// <summary>
        /// Clears only the identity slot and leaves m_bSetFromReader as it is. Afterwards Insert no
        /// longer throws because the identity is set, so the same values can be inserted again as a
        /// new row. Tables without an identity column are left unchanged.
        /// </summary>
        public void ResetIdentity()
        {
            int nIdentityField = oTableDefinition().nIdentityField();
            if (nIdentityField < 0)
                return;
            m_oaFields[nIdentityField] = null;
        }

        public void Update(csDatabase a_oConnection)
        {
            // A null where clause makes UpdateWhere find the row by its identity value.
            UpdateWhere(a_oConnection,null);
        }

        public void Update2(csDatabase a_oConnection)
        {
            UpdateWhere2(a_oConnection, null);
        }

        public void UpdateWhere(csDatabase a_oConnection, string a_sWhere)
        {
            if (!oTableDefinition().bEditable())
                throw new Exception("Can't update a record. table is not editable");
            //*********************************
            //Find identity field
            bool bUseIdentity = false;
            // A null or empty where clause means the row is matched on the identity column, which
            // must then exist and hold a value.
            if (a_sWhere == null || a_sWhere == string.Empty)
                bUseIdentity = true;
            int nIdentityField = oTableDefinition().nIdentityField();
            if (bUseIdentity && nIdentityField < 0)
                throw new Exception("Can't update a record for a table that does'nt have identity field");
            //*********************************
            //Building Update SET statement
            bool bAddComma = false;
            ArrayList oaParams = new ArrayList();
            //StringBuilder is more efficient then string
            StringBuilder oUpdateSQL = new StringBuilder();
            oUpdateSQL.Append ( "UPDATE [" + oTableDefinition().sName() + "] SET ");
            // Example: Id (index 0, identity), Name (index 1) = 'a' and Note (index 2) = null give
            // UPDATE [T] SET [Name]=@p1, [Note]=null WHERE [Id]=@pIdentity.
            for (int i = 0; i < oTableDefinition().nFields(); i++)
            {
                CDbFieldDefinition oField = oTableDefinition().oField(i) as CDbFieldDefinition;
                if (null == m_oaFields[i])
                {
                    // A nullable null field is written as =null, so the column is cleared. With a
                    // caller-supplied where clause, a null identity slot is checked only against
                    // its nullability, like any other field.
                    if ((bUseIdentity && i == nIdentityField) || !oField.bCanBeNull())
                        throw new Exception("The value of [" + oField.sName() + "] should not be null");
                    if (bAddComma)
                        oUpdateSQL.Append ( ", ");
                    oUpdateSQL.Append ( "[" + oField.sName() + "]=null");
                    bAddComma = true;
                    continue;
                }
                //******************************************
                //From here the field have a value and it's not null
                if (i == nIdentityField)
                    continue;
                // When the identity column has a value it is skipped just above and never appears
                // in the SET list; it is used only in the WHERE.
                if (bAddComma)
                    oUpdateSQL.Append(", ");
                oUpdateSQL.Append ( "[" + oField.sName() + "]=@p" + i);
                oaParams.Add(new SqlParameter("@p" + i, m_oaFields[i]));
                bAddComma = true;
            }
            //******************************************
            //Specifying the where statement
            if (bUseIdentity)
            {
                // @pIdentity cannot clash with the indexed names, which are always @p followed by
                // digits.
                oUpdateSQL.Append (" WHERE [" + oTableDefinition().oField(nIdentityField).sName() + "]=@pIdentity");
                oaParams.Add(new SqlParameter("@pIdentity", m_oaFields[nIdentityField]));
            }
            else
                oUpdateSQL.Append(" WHERE " + a_sWhere);
            //******************************************
            //Creating the statement
            SqlCommand oCommand = new SqlCommand(oUpdateSQL.ToString());
            for (int i = 0; i < oaParams.Count; i++)
                oCommand.Parameters.Add((SqlParameter)oaParams[i]);
            //******************************************
            //Actually Executing
            a_oConnection.Command(oCommand);
        }
        
        /// <summary>
        /// Differs from UpdateWhere in two ways: parameters are named after their columns, and null
        /// fields are left out of SET instead of being written as null.
        /// </summary>
        public void UpdateWhere2(csDatabase a_oConnection, string a_sWhere)
        {
            //Used @XXX nameing convention
            if (!oTableDefinition().bEditable())
                throw new Exception("Can't update a record. table is not editable");
            //*********************************
            //Find identity field
            bool bUseIdentity = false;
            if (a_sWhere == null || a_sWhere == string.Empty)
                bUseIdentity = true;
            int nIdentityField = oTableDefinition().nIdentityField();
            if (bUseIdentity && nIdentityField < 0)
                throw new Exception("Can't update a record for a table that does'nt have identity field");
            //*********************************
            //Building Update SET statement
            bool bAddComma = false;
            ArrayList oaParams = new ArrayList();
            StringBuilder oUpdateSQL = new StringBuilder();
            oUpdateSQL.Append("UPDATE [" + oTableDefinition().sName() + "] SET ");
            for (int i = 0; i < oTableDefinition().nFields(); i++)
            {
                CDbFieldDefinition oField = oTableDefinition().oField(i) as CDbFieldDefinition;
                if (null == m_oaFields[i])
                {
                    if ((bUseIdentity && i == nIdentityField) || !oField.bCanBeNull())
                        throw new Exception("The value of [" + oField.sName() + "] should not be null");
                    // Unlike UpdateWhere, a nullable null field is skipped here, so its column
                    // keeps its current database value.
                    continue;
                }
                //******************************************
                //From here the field have a value and it's not null
                if (i == nIdentityField)
                    continue;
                if (bAddComma)
                    oUpdateSQL.Append(", ");
                bAddComma = true;
                string sName = oField.sName();
                // Example: column Name gives [Name] = @Name.
                oUpdateSQL.Append("[" + oField.sName() + "] = @" + sName);
                oaParams.Add(new SqlParameter("@" + sName, this.oField(i)));
            }
            //******************************************
            //Specifying the where statement
            if (bUseIdentity)
            {
                oUpdateSQL.Append(" WHERE [" + oTableDefinition().oField(nIdentityField).sName() + "]=@pIdentity");
                oaParams.Add(new SqlParameter("@pIdentity", m_oaFields[nIdentityField]));
            }
            else
                oUpdateSQL.Append(" WHERE " + a_sWhere);
            //******************************************
            //Creating the statement (Actually executed at a_oConnection.Command(oCommand);
            SqlCommand oCommand = new SqlCommand(oUpdateSQL.ToString());
            for (int i = 0; i < oaParams.Count; i++)
                oCommand.Parameters.Add((SqlParameter)oaParams[i]);
            a_oConnection.Command(oCommand);
        }

        /// <summary>
        /// Deletes the row whose identity column equals the stored key, then clears the record. The
        /// table part of the statement comes from the definition's sSelectFrom(), and the column
        /// name is written without brackets.
        /// </summary>
        public void Delete(csDatabase a_oDBConnection)
        {
            int identity = oTableDefinition().nIdentityField();
            if (identity < 0)
                throw new Exception("Can't delete a record where no identity field exist");
            string SQL = "DELETE FROM " + oRecordDefinition().sSelectFrom() + " WHERE " + oTableDefinition().oField(identity).sName() + " = @pIdentity";
            SqlCommand oCommand = new SqlCommand(SQL);
            oCommand.Parameters.Add(new SqlParameter("@pIdentity", m_oaFields[identity]));
            a_oDBConnection.Command(oCommand);
            // Clears every field and m_bSetFromReader, so the object can be filled again.
            Reset();
        }

        public override void Reset()
        {
            base.Reset();
            // m_oaFields stays null until the constructor body allocates it, so a Reset that runs
            // before then does nothing to the array.
            if (null != m_oaFields)
                for (int i = 0; i < m_oaFields.Length; i++)
                    m_oaFields[i] = null;
            // Clearing the flag lets SetField change the identity column again.
            m_bSetFromReader = false;
        }

        /// <summary>
        /// Only fields that are neither nullable nor identity get defaults, so an Insert right
        /// after construction does not fail on them; nullable fields stay null and are left out.
        /// </summary>
        private void SetDefaultValues()
        {
            //Default empty values
            for (int i = 0; i < this.nFields(); i++)
            {
                CDbFieldDefinition oField = oTableDefinition().oField(i) as CDbFieldDefinition;
                if (!oField.bCanBeNull() &&
                    !oField.bIsIdentity ())
                    m_oaFields[i] = oField.oDefaultValue();
            }
        }

        /// <summary>
        /// Indexed like the table definition's fields and allocated in the constructor.
        /// </summary>
        private Object[] m_oaFields = null;
        /// <summary>
        /// True after SetFields or an insert, false after Reset; SetField checks it before allowing
        /// a change to the identity column.
        /// </summary>
        private bool m_bSetFromReader = false;
    }
}
