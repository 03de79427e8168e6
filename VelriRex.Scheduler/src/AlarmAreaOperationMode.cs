namespace DatabaseAccess.Common.Constants
{
    /// <summary>
    /// The operation on an anti-passback area that goes with the APB command (KnownConstants.ResetApb)
    /// to the panels: 0 resets the area, as System Settings sends it.
    /// </summary>
    public enum AlarmAreaOperationMode
    {
        Reset = 0
    }
}
