namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Panel type codes of panel records; a wireless lock is a TCP reader panel (101) or, for the
    /// net panel locks, a net lock panel (102).
    /// </summary>
    public enum PanelType
    {
        TCP_ReaderPanel = 101,
        NetLockPanel = 102
    }
}
