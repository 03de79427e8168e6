/*
 * Manual reader commands as int values; None is 0, the default.
 */
namespace VelriRex.KnownObjects
{
    public enum ManualReaderControlType : int
    {
        None = 0,
        Enable = 1,
        Disable = 2,
    }
}
