/*
 * Describes one database column (its names, type, size, nullability, title, display format and
 * identity flag) for use by other code. The constructor sets every field, and afterwards only the
 * title and the format can be changed. Formatting is handed to the attached format object, which
 * receives this definition together with the value. oDefaultValue gives a typed empty value for
 * each column type. The implicit conversion to string gives the SQL name, so a definition can
 * stand where a column name string is expected.
 */
using System;
using System.Data.SqlTypes;

namespace libSystem
{
    public class CDbFieldDefinition
    {
        /// <summary>
        /// Every field is assigned here, so the initialisers at the end of the class are always
        /// replaced for each instance.
        /// </summary>
        public CDbFieldDefinition(string a_sName, string a_sInternalName, EType a_eType, int a_iSize, 
                                  bool a_bCanBeNull, string a_sTitle, CDbFieldFormat a_oFormat,
                                  string a_sSqlName, bool a_bIsIdentity)
        {
            m_sName = a_sName; 
            m_sInternalName = a_sInternalName;
            m_eType = a_eType; 
            m_iSize = a_iSize; 
            m_bCanBeNull = a_bCanBeNull; 
            m_sTitle = a_sTitle; 
            m_oFormat = a_oFormat;
            m_sSqlName = a_sSqlName;
            m_bIsIdentity = a_bIsIdentity;
        }

        public string sName()
            { return m_sName;}

        public string sInternalName()
            { return m_sInternalName;}

        public EType eType()
            { return m_eType;}

        public int iSize()
            { return m_iSize;}

        public bool bCanBeNull()
            { return m_bCanBeNull;}

        public void SetTitle(string a_sTitle)
            { m_sTitle = a_sTitle;}

        public string sTitle()
            { return m_sTitle;}

        public void SetFormat(CDbFieldFormat a_oFormat)
            { m_oFormat = a_oFormat;}

        public CDbFieldFormat oFormat()
            { return m_oFormat;}

        public string sSqlName()
            { return m_sSqlName;}

        /// <summary>
        /// Turns a dotted SQL name into a name with no dots: "dbo.Users.Name" becomes
        /// "dbo_Users_Name".
        /// </summary>
        public string sAlias()
            { return m_sSqlName.Replace('.', '_');}

        public bool bIsIdentity()
            { return m_bIsIdentity;}



        /// <summary>
        /// A format must have been given through the constructor or SetFormat, since the call goes
        /// straight to it; it is passed this definition along with the value.
        /// </summary>
        public string sFormattedValue(Object a_oValue)
        {
            return oFormat().sFormattedValue(this, a_oValue);
        }

        /// <summary>
        /// The value is boxed with the CLR type that matches the column type: e_Float gives a
        /// double 0.0 and e_Int an int 0, so callers can cast without converting. An EType value
        /// outside the named ones, such as one cast from an int, reaches the default branch and
        /// throws.
        /// </summary>
        public Object oDefaultValue()
        {
            switch (eType())
            {
                case EType.e_Bit: 
                    return false;
                case EType.e_DateTime: 
                    return DateTime.MinValue;
                case EType.e_Float: 
                    return (double)0;
                case EType.e_Int:   
                    return 0;
                case EType.e_Text:  
                case EType.e_VarChar: 
                case EType.e_NVarChar:
                    return string.Empty;
                case EType.e_Image:
                    return new Byte[0];
                default:
                    throw new Exception("Unknwon type encountered");
            }
        }

        /// <summary>
        /// Lets a definition be used wherever a string is expected. The result is the SQL name, not
        /// the alias or the plain name.
        /// </summary>
        public static implicit operator string(CDbFieldDefinition a_oDefinition)
        {
                return a_oDefinition.sSqlName();
        }

        //Enumerator of types of fields
        public enum EType : int
        {
            /// <summary>
            /// The explicit numbers let a type be stored or cast as an int; 0 to 7 are the only
            /// named values.
            /// </summary>
            e_Bit = 0,
            e_DateTime = 1,
            e_Float = 2,
            e_Int = 3,
            e_Text = 4,
            e_VarChar = 5,
            e_Image = 6,
            e_NVarChar = 7
        }
        private string m_sName = string.Empty;
        private string m_sInternalName= string.Empty; 
        private EType m_eType = EType.e_VarChar;   
        private int m_iSize=20; 
        private bool m_bCanBeNull = true; 
        private string m_sTitle = string.Empty; 
        private CDbFieldFormat m_oFormat = null;
        private string m_sSqlName = string.Empty;
        private bool m_bIsIdentity = false;
    }
}
