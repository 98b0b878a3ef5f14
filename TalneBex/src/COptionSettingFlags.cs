/*
 * Names the three option strings; the settings form compares against the same literals.
 */
using System.Windows.Forms;

using ObroVik.IE;

using Microsoft.Win32;

namespace TalneBex
{
    public class COptionSettingFlags
    {
        public const string ALWAYS = "Always";
        public const string ON_DEMAND = "On Demand";
        public const string NEVER = "Never";
    }
}
