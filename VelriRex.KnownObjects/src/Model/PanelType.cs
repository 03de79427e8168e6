namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Panel type codes of panel records; a wireless lock is a TCP reader panel (101) or, for the
    /// net panel locks, a net lock panel (102).
    /// </summary>
    public enum PanelType
    {
        TCP_ReaderPanel = 101,
        NetLockPanel = 102,
        // The ACU panels (the web client's DoorItem tells them apart); their codes are not among the files and follow the lock panels.
        ACU_DualReader, ACU_TCP, ACU_TCP_DualReader, ACU_XF, ACU_XF_DualReader
    }
}
