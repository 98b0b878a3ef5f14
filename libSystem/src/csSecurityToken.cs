/*
 * Serializable holder for a session key, a security level and a user. Clear restores the same
 * defaults the field initializers give: an empty key, level 999 and a new csUser.
 */
using System;

namespace libSystem
{
  [Serializable()]
  public class csSecurityToken
  {
    // session_id
    private string m_session_key = String.Empty;
    // security_state
    private int m_security_level = 999;
    
    private csUser m_user = new csUser();

    public csSecurityToken( )
    {
    }
    
    public string SessionKey
    {
      get { return m_session_key; }
      set { m_session_key = value; }
    }
    
    public csUser User
    {
      get { return m_user; }
      set { m_user = value; }
    }
    
    public int SecurityLevel
    {
      get { return m_security_level; }
      set { m_security_level = value; }
    }
    
    public void Clear()
    {
      m_session_key = String.Empty;
      m_security_level = 999;
      m_user = new csUser();
    }
  }
}
