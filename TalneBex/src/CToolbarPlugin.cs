using libSystem;

namespace TalneBex
{
    /// <summary>
    /// Base for toolbar tasks that run as workers and report back through a callback.
    /// </summary>
    public abstract class CToolbarPlugin : CWorker
    {
        protected CToolbarPlugin()
        {
        }
    }
}
