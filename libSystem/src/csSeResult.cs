/*
 * Holds the fields of one search result as strings. Every setter replaces each apostrophe with the
 * text "apost" before storing, so the getters never return an apostrophe. Setting null throws at
 * Replace, and fields that were never set read as empty strings.
 */
using System;

namespace libSystem
{
  public class csSeResult
  {
    private string m_LinkTitle = String.Empty;
    private string m_LinkRef = String.Empty;
    private string m_Source = String.Empty;
    private string m_Time = String.Empty;
    private string m_Description = String.Empty;
    private string m_EndLink = String.Empty;

    private string[][] replaceArray = new string[1][];
    /// <summary>
    /// Replacement text that every setter writes in place of each apostrophe.
    /// </summary>
    private string newVal = "apost";

    public csSeResult()
    {
    }

    public string LinkTitle
    {
      set
      {
        // Example: "it's" is stored as "itaposts".
        string valuePorc = value.Replace("'",newVal);
        m_LinkTitle = valuePorc;
      }

      get
      {
        return m_LinkTitle;
      }
    }

    public string LinkRefference
    {
      set
      {
        string valuePorc = value.Replace("'",newVal);
        m_LinkRef = valuePorc;
      }

      get
      {
        return m_LinkRef;
      }
    }

    public string Source
    {
      set
      {
        string valuePorc = value.Replace("'",newVal);
        m_Source = valuePorc;
      }

      get
      {
        return m_Source;
      }
    }

    public string Time
    {
      set
      {
        string valuePorc = value.Replace("'",newVal);
        m_Time = valuePorc;
      }

      get
      {
        return m_Time;
      }
    }

    public string Description
    {
      set
      {
        string valuePorc = value.Replace("'",newVal);
        m_Description = valuePorc;
      }

      get
      {
        return m_Description;
      }
    }

    public string EndLink
    {
      set
      {
        string valuePorc = value.Replace("'",newVal);
        m_EndLink = valuePorc;
      }

      get
      {
        return m_EndLink;
      }
    }
  }
}
