/*
 * Abstract description of a record. Derived types supply the field list, the select clause parts,
 * editability and a matching record object, and the shared code maps field definitions back to
 * their positions.
 */
namespace libSystem
{
    public abstract class CDbRecordDefinition
    {
        // this virtual function gets called form CDbRecord constructor, in order to determine what
        // fields to store.
        public abstract int nFields();

        public abstract CDbFieldDefinition oField(int a_nField);

        public abstract string sSelectFields();
        public abstract string sSelectFrom();

        public abstract bool bEditable();

        // created a standard record based on the CDbRecordDefinition dervived type
        // we could create a instance of cmreSubEntry or something, but the default
        // return value is a standard CDbRecord!
        public abstract CDbRecord oCreateRecord();

        public int nFieldBySqlName( string a_sSqlName )
        {
            // Linear scan with exact, case-sensitive name comparison; the first matching field
            // wins, and -1 means no field has that SQL name.
            for (int i=0; i<nFields(); i++)
            {
                if (oField(i).sSqlName()==a_sSqlName)
                {
                    return i;
                }
            }
            return -1;
        }

        public int nField(CDbFieldDefinition a_oFieldDefinition)
        {
            // Matches by SQL name rather than object identity, so a definition taken from another
            // record definition still resolves here.
            return nFieldBySqlName(a_oFieldDefinition.sSqlName());
        }
    }
}
