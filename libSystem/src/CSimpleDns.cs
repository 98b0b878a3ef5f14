/*
 * Manages alias records in a text file named boot under a given directory, or under a fixed
 * default path. An alias is appended only if no existing "Primary" record already carries that
 * name.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;


public class CSimpleDns
{

    public static bool bCreateNewAlias(string a_sAppPath, string a_sAliasName, string a_sAliasFor)
    {
        string sAliasDir = a_sAppPath + "\\boot";
        if (bIsAliasExists(sAliasDir, a_sAliasName))
            return false;

        // The record holds "Primary", four spaces, the alias, two tabs, and the target with ".dns"
        // appended.
        string sAliasRecord = "Primary    " + a_sAliasName + "\t\t" + a_sAliasFor + ".dns";
        StreamWriter sw = File.AppendText(sAliasDir);
        sw.WriteLine(sAliasRecord);
        sw.Close();
        return true;
    }
    public static bool bCreateNewAlias(string a_sAliasName, string a_sAliasFor)
    {
        return bCreateNewAlias(@"C:\Program Files\Simple DNS Plus\data"
            , a_sAliasName, a_sAliasFor);
    }
    public static bool bIsAliasExists(string a_sFile, string a_sRecord)
    {
        // Captures the text between "Primary" plus whitespace and the first tab, so "Primary
        // www\t\tsite.dns" yields "www". The file must already exist.
        Regex rxCountAliases = new Regex(@"Primary\s+(?<word>[^*]*?)\t.*.dns",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        StreamReader sr = new StreamReader(a_sFile);
        string sContent = sr.ReadToEnd();
        sr.Close();
        MatchCollection aliases = rxCountAliases.Matches(sContent);
        foreach (Match alias in aliases)
        {
            if (alias.Groups["word"].Value == a_sRecord)
                return true;
        }
        return false;
    }
    public static bool bDeleteAlias(string a_sAppPath, string a_sAliasName)
    {
        throw new Exception("NotImplementedException!");
    }

}
