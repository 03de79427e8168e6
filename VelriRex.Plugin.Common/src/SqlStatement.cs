/*
 * Pairs a statement's text with its type label as two plain settable strings.
 */
namespace VelriRex.Plugin.Common
{
    public class SqlStatement
    {
        public string Statement { get; set; }
        public string StatementType { get; set; }
    }
}
