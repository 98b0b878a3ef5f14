/*
 * Wraps script text in a script element, with each tag on its own line.
 */
using System.Text;

namespace libSystem
{
    public class CHtmlJavascript
    {
        /// <summary>
        /// Starts empty, so sHtml on a default instance yields an empty script element.
        /// </summary>
        string m_sInternalScript = string.Empty;

        public CHtmlJavascript()
        {
        }

        /// <summary>
        /// The code lines are optional
        /// </summary>
        /// <param name="a_sCodeLines"></param>
        public CHtmlJavascript(string a_sCodeLines)
        {
            m_sInternalScript = a_sCodeLines;
        }

        public void SetInternalScript(string a_sScript)
        {
            m_sInternalScript = a_sScript;
        }

        public string sHtml()
        {
            StringBuilder oStringBuilder = new StringBuilder();
            oStringBuilder.Append("\n<script type='text/javascript' language='javascript'>\n");

            // The script is inserted verbatim, and sHtml does not change the stored text, so
            // repeated calls return the same markup.
            oStringBuilder.Append(m_sInternalScript);

            oStringBuilder.Append("\n</script>\n");
            return oStringBuilder.ToString();
        }
    }
}
