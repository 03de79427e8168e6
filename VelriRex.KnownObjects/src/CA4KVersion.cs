/*
 * SP_VERSION is a const, so referencing assemblies copy its value when compiled.
 */
namespace VelriRex.KnownObjects
{
    public class CA4KVersion
    {
        public const string SP_VERSION = "-SP4";
    }
}
