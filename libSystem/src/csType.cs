namespace libSystem
{
    public class csType
    {
        /// <summary>
        /// Indicates whether s is numeric
        /// </summary>
        /// <param name="s">string to evaluate</param>
        /// <returns>true if string value is "possibly" a number; otherwise false</returns>
        public static bool IsNumeric(string s)
        {
            // Accepts only digits, '.' and ','. Empty input returns true, signs fail, and
            // "1,2.3.4" passes.
            char[] ca = s.ToCharArray();
            for (int i = 0; i < ca.Length; i++)
            {
                if ((ca[i] < '0' || ca[i] > '9') && ca[i] != '.' && ca[i] != ',')
                    return false;
            }
            return true;
        }
    }
}
