namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Workstation status.
    /// </summary>
    public enum WorkstationStatus
    {
        /// <summary>
        /// Not running.
        /// </summary>
        NotRunning = 0
        /// <summary>
        /// Running
        /// </summary>
        , RunningWithoutOperator = 1
        /// <summary>
        /// Running with operator
        /// </summary>
        , RunningWithOperator = 2
        // A service's own status.
        , Online = RunningWithoutOperator, Offline = NotRunning
    }
}
