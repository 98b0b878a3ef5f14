/// <summary>
/// Builds bracket-quoted SQL names from the owner and table a subclass passes in. For example,
/// owner dbo and table Users give [dbo].[Users], and field Id gives [dbo].[Users].[Id].
/// </summary>
public class csDatabaseFieldsBase
{
	private string m_sOwner = string.Empty;
	private string m_sTable = string.Empty;

	protected csDatabaseFieldsBase(string a_sOwner, string a_sTable)
	{
		m_sOwner = a_sOwner;
		m_sTable = a_sTable;
	}

	/// wrap with brackets
	private string Wrap(string a_sStr)
	{
		return "[" + a_sStr + "]";
	}

	/// construct table name.
	public string SQLT()
	{
		return Wrap(m_sOwner) + "." + Wrap(m_sTable);
	}

	/// construct fully qualified field name
	public string SQLF(string a_sFieldName)
	{
		return SQLT() + "." + Wrap(a_sFieldName);
	}
}
