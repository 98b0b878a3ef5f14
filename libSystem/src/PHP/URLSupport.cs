/*
 * Breaks a URL into a map of named parts using System.Uri, with the user-info section split into
 * user and password.
 */
using System;

namespace PHP
{
    public class URLSupport
    {
        public static OrderedMap ParseURI(string url)
        {
            Uri u = new Uri(url);
            OrderedMap m = new OrderedMap();
            // Splitting at most once on ':' keeps any later colons in the password. Empty user
            // info gives an empty user and an empty password.
            string[] userInfo = u.UserInfo.Split(new char[] { ':' }, 2);
            m["scheme"] = u.Scheme;
            m["host"] = u.Host;
            m["port"] = u.Port;
            m["user"] = userInfo[0];
            m["pass"] = userInfo.Length > 1 ? userInfo[1] : string.Empty;
            m["path"] = u.LocalPath;
            m["query"] = u.Query;
            m["fragment"] = u.Fragment;

            return m;
        }
    }
}
