/*
 * Builds the markup of an HTML form element from an id, a method, an action and inner HTML, all
 * set beforehand through Set or SetInternalHtml. sHtmlForm can be called any number of times and
 * always reflects the latest values.
 */
using System.Text;

/*
    Sample (html) code:
     <form method=post action=blaskdfkasdflkj.aspx>
        {0}
        {1}
     </form>
 */

namespace libSystem
{
    public class CHtmlForm
    {
        public enum EMethod
        {
            e_Post,
            e_Get
        }

        private string m_sID = string.Empty;
        /// <summary>
        /// Post is used until Set chooses otherwise.
        /// </summary>
        private EMethod m_eMethod = EMethod.e_Post;
        private string m_sAction = string.Empty;
        private string m_sInternalHtml = string.Empty;

        public CHtmlForm()
        {
        }

        public void Set(string a_sID, EMethod a_eMethod, string a_sAction, string a_sInternalHtml)
        {
            // This overload reuses the three-argument Set and only adds the inner HTML.
            Set(a_sID, a_eMethod, a_sAction);
            m_sInternalHtml = a_sInternalHtml;
        }

        public void Set(string a_sID, EMethod a_eMethod, string a_sAction)
        {
            m_sID = a_sID;
            m_eMethod = a_eMethod;
            m_sAction = a_sAction;
        }

        public void SetInternalHtml(string a_sInternalHtml)
        {
            m_sInternalHtml = a_sInternalHtml;
        }

        public string sHtmlForm()
        {
            StringBuilder oBuilder = new StringBuilder();

            string sMethodString =  m_eMethod == EMethod.e_Get ? "get" : "post";

            oBuilder.Append("<form ");
            // The id attribute is written only when csConvert.sValidString gives a non-empty
            // string for it; method and action are always written, even when empty.
            if (csConvert.sValidString(m_sID) != string.Empty)
            {
                oBuilder.Append("id='" + m_sID + "' ");
            }

            oBuilder.Append("method='"+sMethodString+"' action='"+m_sAction+"'>\n");

            // The inner HTML is inserted exactly as given, between an opening and a closing tag
            // that each sit on their own line.
            oBuilder.Append(m_sInternalHtml);

            oBuilder.Append("\n</form>\n");

            return oBuilder.ToString();
        }
    }
}
