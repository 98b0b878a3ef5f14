/*
 * Builds HTML select markup for a range of integers, one option per number.
 */
using System.Text;

namespace libSystem
{
	// **************************************************************************************************
	// CHtml
	// **************************************************************************************************
	// Helper functions for HTML
	public class CHtml
	{
        public static string sHtmlSelectNumbers(string a_sName, int a_iLowerBound, int a_iUpperBound)
        {
            // Uses ascending order with no placeholder option.
            return sHtmlSelectNumbers(a_sName, a_iLowerBound, a_iUpperBound, true, true);
        }

        /// <summary>
        /// Bounds are inclusive, so 1 to 3 descending yields options 3, 2, 1. If the lower bound
        /// exceeds the upper, no number options are written. When a_bFirstSelected is false, a "--"
        /// option with value 'null' comes first, so it, not the first number, is shown by default.
        /// </summary>
        public static string sHtmlSelectNumbers(string a_sName, int a_iLowerBound, int a_iUpperBound, bool a_bFirstSelected, bool a_bAscending)
		{
			StringBuilder build = new StringBuilder();
			build.Append("<select name='" + a_sName + "'>");

            if (!a_bFirstSelected)
                build.Append("<option value='null'>--</option>");

			if (a_bAscending)
			{
				for (int i = a_iLowerBound; i <= a_iUpperBound; ++i)
					build.Append("<option value='" + i.ToString() + "'>" + i.ToString() + "</option>");
			}
			else
			{
				for (int i = a_iUpperBound; i >= a_iLowerBound; --i)
					build.Append("<option value='" + i.ToString() + "'>" + i.ToString() + "</option>");
			}
			build.Append("</select>");
			
			return build.ToString();
		}
	}

}
