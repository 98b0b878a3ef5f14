/*
 * Holds a name and a description that the constructor sets and nothing in this class changes
 * afterwards.
 */
using libSystem;
using System.Windows.Forms;

namespace TalneBex
{
    internal class CAlexaGraphRange
    {
        public string sName = null;
        public string sDescription = null;

        public CAlexaGraphRange(string a_sName, string a_sDescription)
        {
            this.sName = a_sName;
            this.sDescription = a_sDescription;
        }
    }
}
