/// <summary>
/// Summary description for CAd
/// </summary>
public class CAd
{

    /// <summary>
    /// Plain data holder for one ad: its product id, title, description and link, each kept in a
    /// private string field behind a read/write property of matching name.
    /// </summary>
    string m_sAdProductId = string.Empty;
    string m_sTitle = string.Empty;
    string m_sDescription = string.Empty;
    string m_sLink = string.Empty;

	public CAd()
	{

	}

    /// <summary>
    /// Copies the four arguments as given, so a null argument makes the matching property return
    /// null, whereas the parameterless constructor leaves every field empty.
    /// </summary>
    public CAd(
          string  a_sAdProductId
        , string a_sTitle
        , string a_sDescription
        , string a_sLink
        )
    {
        m_sAdProductId = a_sAdProductId;
        m_sTitle = a_sTitle;
        m_sDescription = a_sDescription;
        m_sLink = a_sLink;

    }

    public string sAdProductId
    {
        set { m_sAdProductId = value; }
        get { return m_sAdProductId; }
    }


    public string sTitle
    {
        set { m_sTitle = value; }
        get { return m_sTitle; }
    }

    public string sDescription
    {
        set { m_sDescription = value; }
        get { return m_sDescription; }
    }

    public string sLink
    {
        set { m_sLink = value; }
        get { return m_sLink; }
    }
}
