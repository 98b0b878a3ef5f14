/*
 * Holds a keyword together with a search count and an order value. Text given to the string
 * constructor or the public sKeyword setter passes through sFix. The protected SetKeyword,
 * SetSearches and SetOrder methods let derived classes store values directly, and SetOrder is the
 * only way to change iOrder.
 */
using System.Text;

namespace QualaNex
{
    public class CKeyword
    {
        public CKeyword()
        {
        }

        public CKeyword(string a_sKeyword)
        {
            sKeyword = a_sKeyword;
        }


        private string m_sKeyword = string.Empty;
        public string sKeyword
        {
            get
            {
                return m_sKeyword;
            }

            set
            {
                m_sKeyword = sFix(value);
            }
        }


        private int m_iSearches = 0;
        public int iSearches
        {
            get 
            {
                return m_iSearches;
            }

            set
            {
                m_iSearches = value;
            }
        }


        /// <summary>
        /// Keeps only ASCII letters, digits and plain spaces, in their original order; for example
        /// "C#-sharp 2!" becomes "Csharp 2". Accented letters, tabs and punctuation are dropped,
        /// and a null argument throws when Length is read.
        /// </summary>
        private string sFix(string a_sKeyword)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < a_sKeyword.Length; i++)
            {
                if ((a_sKeyword[i] >= 'a' && a_sKeyword[i] <= 'z') ||
                    (a_sKeyword[i] >= 'A' && a_sKeyword[i] <= 'Z') ||
                    (a_sKeyword[i] >= '0' && a_sKeyword[i] <= '9') ||
                    a_sKeyword[i] == ' ')
                {
                    sb.Append(a_sKeyword[i]);
                }
            }

            return sb.ToString();
        }

        public int iOrder
        {
            get { return m_iOrder; }
        }

        protected void SetOrder(int a_iOrder)
        {
            m_iOrder = a_iOrder;
        }

        /// <summary>
        /// Stores the text exactly as given, without the sFix filtering that the sKeyword setter
        /// applies.
        /// </summary>
        protected void SetKeyword(string a_sKeyword)
        {
            m_sKeyword = a_sKeyword;
        }

        protected void SetSearches(int a_iSearches)
        {
            m_iSearches = a_iSearches;
        }

        private int m_iOrder = 0;
    }
}
