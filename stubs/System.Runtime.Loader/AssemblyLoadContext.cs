// Stand-in for System.Runtime.Loader.AssemblyLoadContext (see System.Runtime.Loader.csproj): the members that
// Microsoft.Data.SqlClient's Unix build calls, over the one application domain that Mono runs it in.
using System.Reflection;

namespace System.Runtime.Loader
{
    public class AssemblyLoadContext
    {
        private static readonly AssemblyLoadContext _default = new AssemblyLoadContext();

        private AssemblyLoadContext()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => Resolving?.Invoke(this, new AssemblyName(args.Name));
            AppDomain.CurrentDomain.DomainUnload += (sender, args) => Unloading?.Invoke(this);
        }

        public static AssemblyLoadContext Default => _default;

        public static AssemblyLoadContext GetLoadContext(Assembly assembly) => _default;

        public event Func<AssemblyLoadContext, AssemblyName, Assembly> Resolving;

        public event Action<AssemblyLoadContext> Unloading;

        public Assembly LoadFromAssemblyPath(string assemblyPath) => Assembly.LoadFrom(assemblyPath);
    }
}
