namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Single filed batch modify type enum.
    /// </summary>
    public enum SingleFieldBatchModifyType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0, 
        /// <summary>
        /// Department
        /// </summary>
        Department = 1,
        /// <summary>
        /// Loaction
        /// </summary>
        Location = 2, 
        /// <summary>
        /// Company
        /// </summary>
        Company = 3,
        /// <summary>
        /// Facility (its name column is Facility, not FacilityName)
        /// </summary>
        Facility = 4
    }
}
