// Plain stand-in for System.DirectoryServices.AccountManagement (principals in Active Directory), whose Mono build
// fails to load. A directory service can't be had here, so no directory ever answers: making a context for a domain
// or server fails as a real one does when none is reached (PrincipalServerDownException), and each caller takes its
// own error path. Only the members that 014, 017, 059, 063/064 and 069 call; no users or groups are made up.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Domain = 1 }

    [Flags]
    public enum ContextOptions { Negotiate = 1, SimpleBind = 2, SecureSocketLayer = 4, Signing = 8, Sealing = 16, ServerBind = 32 }

    public enum IdentityType { SamAccountName = 0 }

    public class PrincipalException : Exception
    {
        public PrincipalException(string message) : base(message) { }
    }

    public class PrincipalServerDownException : PrincipalException
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType, string name) : this(contextType, name, null, ContextOptions.Negotiate, null, null) { }

        public PrincipalContext(ContextType contextType, string name, string userName, string password) : this(contextType, name, null, ContextOptions.Negotiate, userName, password) { }

        public PrincipalContext(ContextType contextType, string name, string container, ContextOptions options) : this(contextType, name, container, options, null, null) { }

        public PrincipalContext(ContextType contextType, string name, string container, ContextOptions options, string userName, string password)
        {
            // No directory answers on this machine, for the named server or the machine's own domain alike.
            throw new PrincipalServerDownException("The server could not be contacted.");
        }

        public string ConnectedServer { get; }

        public void Dispose() { }
    }

    public class Principal : IDisposable
    {
        public PrincipalContext Context { get; }
        public string Name { get; }
        public string DistinguishedName { get; }
        public System.Security.Principal.SecurityIdentifier Sid { get; }

        protected Principal(PrincipalContext context)
        {
            if (context == null) throw new ArgumentException("A context is required.", "context");
            Context = context;
        }

        public PrincipalSearchResult<Principal> GetGroups() => new PrincipalSearchResult<Principal>();

        public object GetUnderlyingObject() => null;

        public override string ToString() => Name;

        public void Dispose() { }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context) : base(context) { }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context) : base(context) { }

        public string GivenName { get; }
        public string Surname { get; }
        public DateTime? AccountExpirationDate { get; }

        public PrincipalSearchResult<Principal> GetAuthorizationGroups() => GetGroups();

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue) => FindByIdentity(context, IdentityType.SamAccountName, identityValue);

        public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            if (context == null) throw new ArgumentNullException("context");
            return null;
        }
    }

    public class PrincipalSearcher : IDisposable
    {
        public PrincipalSearcher(Principal queryFilter) { }

        public PrincipalSearchResult<Principal> FindAll() => new PrincipalSearchResult<Principal>();

        public object GetUnderlyingSearcher() => null;

        public void Dispose() { }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> _results = new List<T>();

        internal PrincipalSearchResult() { }

        public IEnumerator<T> GetEnumerator() => _results.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose() { }
    }
}
