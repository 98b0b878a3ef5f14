/*
 * Pulls the search words out of a search results address. The constructor checks the host for a
 * Google or Yahoo pattern and hands the address to the matching static reader. That reader takes
 * one query parameter and turns '+' into spaces. Any other host leaves the keyword empty.
 */
using System;
using libSystem;

namespace TalneBex
{
    public class CDomSearchKeyword
    {
        private string m_sSearchKeyword = string.Empty;

        public CDomSearchKeyword(CUri a_oUri)
        {
            if (a_oUri.Host.IndexOf("www.google.") >= 0)
            {
                m_sSearchKeyword = CGoogleSearchKeyword.GetKeyword(a_oUri);
            }
            else if (a_oUri.Host.IndexOf("search.yahoo.") >= 0)
            {
                m_sSearchKeyword = CYahooSearchKeyword.GetKeyword(a_oUri);
            }
        }

        public string sKeyword { get { return m_sSearchKeyword; } }
    }

    public class CGoogleSearchKeyword
    {
        public static string GetKeyword(CUri a_oUri)
        {
            // Example: q=cheap+flights gives "cheap flights".
            return a_oUri.QueryString["q"].Replace('+', ' ');
        }
    }

    public class CAskSearchKeyword
    {
        public static string GetKeyword(CUri a_oUri)
        {
            return a_oUri.QueryString["q"].Replace('+', ' ');
        }
    }

    public class CYahooSearchKeyword
    {
        public static string GetKeyword(CUri a_oUri)
        {
            return a_oUri.QueryString["p"].Replace('+', ' ');
        }
    }
}
