/*
 * Defines log-named drain and flag types that add nothing to their exception-drain base classes.
 */
namespace libSystem
{
  #region CLogDrainFlags
  public class CLogDrainFlags : CExceptionsDrainFlags
  {
    #region Constructors
    public CLogDrainFlags()
    {
    }
    #endregion
  }
  #endregion

  #region CLogDrain
  public class CLogDrain : CExceptionsDrain
  {
    #region Constructors
    public CLogDrain()
    {
    }
    #endregion
  }
  #endregion
}
