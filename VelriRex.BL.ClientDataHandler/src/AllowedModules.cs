using System;
using System.Collections;
using System.Reflection;

namespace VelriRex.BL.ClientDataHandler
{
    /// <summary>
    /// Which callers may use ClientData (ClientData.AccessModule). A program hands in its own
    /// assembly, which must be signed with the same key as this one; the web client hands in
    /// { module name, licence id, ... }, and its module name must be one of WebModules.
    /// </summary>
    internal static class AllowedModules
    {
        private static readonly string[] WebModules = { "VelriRex.Web.UI", "CardAccess.Web.UI" };

        public static bool IsAllowed(object module, ref string message)
        {
            Assembly assembly = module as Assembly;
            string[] names = module as string[];
            string name = assembly != null ? assembly.GetName().Name : (names != null && names.Length > 0 ? names[0] : Convert.ToString(module));

            bool allowed = assembly != null
                ? StructuralComparisons.StructuralEqualityComparer.Equals(assembly.GetName().GetPublicKeyToken(), typeof(AllowedModules).Assembly.GetName().GetPublicKeyToken())
                : Array.IndexOf(WebModules, name) >= 0;
            if (!allowed)
                message = string.Format("Module '{0}' may not use the business layer.", name);
            return allowed;
        }
    }
}
