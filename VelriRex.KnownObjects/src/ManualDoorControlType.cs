namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Values go up in steps of three, so they cannot be treated as consecutive indexes.
    /// </summary>
    public enum ManualDoorControlType: int
    {
        None = 0, 
        Lock = 3, 
        Unlock = 6, 
        UnlockHold = 9, 
        // ORed into an Unlock command that carries its own unlock time (the workstation's 0x80).
        OVERRIDE_UNLOCK_TIME_FLAG = 0x80,
    }
}
