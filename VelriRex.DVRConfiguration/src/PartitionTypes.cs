namespace VelriRex.DVRConfiguration
{
    /// <summary>
    /// Device type numbers of the partition lookups; recorders are 17, as in the operator
    /// screens' device partition list.
    /// </summary>
    internal enum CAObjectType
    {
        DTDVR = 17
    }

    internal static class Enums
    {
        /// <summary>
        /// A role partition's sub-privilege level; 0, the default of a new assignment, restricts
        /// nothing.
        /// </summary>
        internal enum PartitionRestriction
        {
            None = 0
        }
    }
}
