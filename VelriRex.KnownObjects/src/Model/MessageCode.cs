namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Coded message ids sent through the message server (the same numbers as the wireless locks'
    /// WLHelper.CodedMsg: 6 is a change of the system settings).
    /// </summary>
    public enum MessageCode
    {
        MessageTypeSystemSettings = 6
    }
}
