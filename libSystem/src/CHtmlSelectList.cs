/*
 * Builds the HTML for a select element. Options are collected in insertion order through AddItem
 * and rendered only when sHtmlSelect is called. That call writes the opening tag with an optional
 * id, an optional name and the raw extra parameters, then one option per item.
 */
using System.Text;
using System.Collections;

namespace libSystem
{
    public class CHtmlSelectList
    {
        /// <summary>
        /// Holds one option as stored; its value and display text have already been passed through
        /// csConvert.sValidHtmlString when set.
        /// </summary>
        private class COption
        {
            public string m_sValue = string.Empty;
            public string m_sDisplay = string.Empty;
            public bool m_bSelected = false;
        }

        #region Fields

        private string m_sID = string.Empty;
        private string m_sName = string.Empty;
        /// <summary>
        /// Inserted verbatim into the opening tag after a space, so it must already be valid
        /// attribute text such as "size='5'".
        /// </summary>
        private string m_sParams = string.Empty;
        private ArrayList m_oaItems = new ArrayList();

        #endregion

        public CHtmlSelectList(string a_sID, string a_sName)
        {
            m_sID = a_sID;
            m_sName = a_sName;
        }

        public void SetParams(string a_sParams) { m_sParams = a_sParams; }

        public void AddItem(string a_sValue, string a_sDisplay, bool a_bSelected)
        { 
            COption oOption = new COption();
            oOption.m_sValue = csConvert.sValidHtmlString(a_sValue);
            oOption.m_sDisplay = csConvert.sValidHtmlString(a_sDisplay);
            oOption.m_bSelected = a_bSelected;

            m_oaItems.Add(oOption);
        }

        public string sHtmlSelect()
        {
            System.Text.StringBuilder oResult = new StringBuilder();

            oResult.Append("<select");

            if (csConvert.sValidString(m_sID) != string.Empty)
            {
                oResult.Append(" id='" + m_sID + "'");
            }

            if (csConvert.sValidString(m_sName) != string.Empty)
            {
                oResult.Append(" name='" + m_sName + "'");
            }

            // The space and parameters are appended even when the parameters are empty, giving for
            // example "<select id='a' name='b' >".
            oResult.Append(" " + m_sParams);

            oResult.Append(">");

            AddOptionItems(oResult);

            oResult.Append("</select>");

            return oResult.ToString();
        }

        private void AddOptionItems(StringBuilder ao_oBuilder)
        {
            for (int i = 0; i < m_oaItems.Count; i++)
            {
                COption oOption = (COption)m_oaItems[i];

                ao_oBuilder.Append("<option value='" + oOption.m_sValue + "'");

                // Nothing limits how many items are marked, so several options can carry
                // selected='selected'.
                if (oOption.m_bSelected)
                {
                    ao_oBuilder.Append(" selected='selected'");
                }

                ao_oBuilder.Append(">" + oOption.m_sDisplay + "</option>");
            }
        }
    }
}
