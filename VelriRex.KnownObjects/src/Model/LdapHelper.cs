using System;
using System.Collections.Generic;
using System.DirectoryServices;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Looks a Windows user up in the directory that an LDAP path names: the user's entry, its
    /// given name and surname, and the groups it is a member of.
    /// </summary>
    public static class LdapHelper
    {
        /// <summary>
        /// The entry whose account name is userName, or null when the directory holds none.
        /// </summary>
        public static SearchResult FindUserInLdap(string ldapPath, string userName)
        {
            using (DirectoryEntry root = new DirectoryEntry(ldapPath))
            using (DirectorySearcher searcher = new DirectorySearcher(root))
            {
                searcher.Filter = "(sAMAccountName=" + userName + ")";
                searcher.PropertiesToLoad.Add("memberOf");
                return searcher.FindOne();
            }
        }

        /// <summary>
        /// Given name and surname of the entry at userPath.
        /// </summary>
        public static string[] GetUserName(string userPath)
        {
            using (DirectoryEntry user = new DirectoryEntry(userPath))
            {
                return new[] { Convert.ToString(user.Properties["givenName"].Value), Convert.ToString(user.Properties["sn"].Value) };
            }
        }

        /// <summary>
        /// The groups of the entry: their full distinguished names, or only their common names.
        /// </summary>
        public static List<string> GetUserGroup(SearchResult user, bool fullName)
        {
            List<string> groups = new List<string>();
            foreach (object group in user.Properties["memberOf"])
            {
                string name = group.ToString();
                if (!fullName && name.StartsWith("CN=", StringComparison.OrdinalIgnoreCase))
                    name = name.Substring(3).Split(',')[0];
                groups.Add(name);
            }
            return groups;
        }
    }
}
