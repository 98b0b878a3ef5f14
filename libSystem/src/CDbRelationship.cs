namespace libSystem
{
	/// <summary>
	/// Summary description for CDbRelationship.
	/// </summary>
	public class CDbRelationship
	{
		public enum EType {e_OneToOne, e_OneToMany}
		
		/// <summary>
		/// Defaults to one-to-one with no tables until a setter runs, and each setter overwrites
		/// all five fields.
		/// </summary>
		private EType					m_eType = EType.e_OneToOne;
		private CDbTableDefinition		m_oTable1OrPrimary = null;
		private CDbFieldDefinition		m_oTable1Field = null;
		private CDbTableDefinition		m_oTable2OrSecondary = null;
		private CDbFieldDefinition		m_oTable2Field = null;

		public CDbRelationship()
		{
		}

		/// <summary>
		/// The same four fields serve both kinds. For one-to-many they hold primary then secondary;
		/// for one-to-one they hold the unique-key side then the foreign-key side. The type tells
		/// which reading applies.
		/// </summary>
		public void SetOneToMany(CDbTableDefinition a_oPrimaryTable, CDbFieldDefinition a_oPrimaryField,
								 CDbTableDefinition a_oSecondaryTable, CDbFieldDefinition a_oSecondaryField)
		{
			m_eType = EType.e_OneToMany;
			m_oTable1OrPrimary = a_oPrimaryTable;
			m_oTable1Field = a_oPrimaryField;
			m_oTable2OrSecondary = a_oSecondaryTable;
			m_oTable2Field = a_oSecondaryField;
		}

		/// <param name="a_oTable1">Unique key Table</param>
		/// <param name="a_oTable1Field">Unique key Field</param>
		/// <param name="a_oTable2">Foreign key reference table (Table with Foreign pointer)</param>
		/// <param name="a_oTable2Field">Foreign pointer key (Field with a Foreign pointer)</param>
		public void SetOneToOne(CDbTableDefinition a_oTable1, CDbFieldDefinition a_oTable1Field,
								 CDbTableDefinition a_oTable2, CDbFieldDefinition a_oTable2Field)
		{
			m_eType = EType.e_OneToOne;
			m_oTable1OrPrimary = a_oTable1;
			m_oTable1Field = a_oTable1Field;
			m_oTable2OrSecondary = a_oTable2;
			m_oTable2Field = a_oTable2Field;
		}
	}
}
