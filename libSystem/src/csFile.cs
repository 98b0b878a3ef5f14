/*
 * Reads a whole text file into one string, returning an empty string when the path does not exist.
 * File.OpenText decodes the file as UTF-8.
 */
using System.IO;

namespace libSystem
{
    public class csFile
    {
        public csFile()
        {

        }

        public static string sOpenText(string a_sFilePath)
        {
            string sResult = string.Empty;
            if(File.Exists(a_sFilePath))
            {
                StreamReader oStream = File.OpenText(a_sFilePath);
                sResult = oStream.ReadToEnd();
                oStream.Close();
            }
            return sResult;
        }
    }
}
