namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Implicit values run from Low = 0 up to Severe = 4, so a numeric comparison orders the levels
    /// by severity.
    /// </summary>
    public enum ThreatLevel
    {
        /// <summary>
        /// Minumun atlert level.
        /// </summary>
        Low , 
        /// <summary>
        /// General threat to key assets and personnel.
        /// </summary>
        Guarded ,
        /// <summary>
        /// Validated threat to key assets and personnel.
        /// </summary>
        Elevated , 
        /// <summary>
        /// Increased level of surveillance of facility with log of doors opened by suspicious cards.
        /// </summary>
        High ,
        /// <summary>
        /// Maximum alert level.
        /// Increased surveillance of facilities and escorting of personnel.
        /// Only people with high-level access are allowed to enter the facility.
        /// </summary>
        Severe,
        /// <summary>
        /// No level chosen yet (an operator's cached maximum before it is read); below Low.
        /// </summary>
        NotSet = -1
    }
}
