/*
 * Declares an empty public class with no members or state.
 */
using System.Windows.Forms;

namespace TalneBex
{
    public class CGlobalServices
    {
    }
}
