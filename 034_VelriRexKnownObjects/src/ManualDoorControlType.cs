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
    }
}
