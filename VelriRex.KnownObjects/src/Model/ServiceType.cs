namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Server type numbers under which the services report their status.
    /// </summary>
    public enum ServiceType : short
    {
        Wireless = 110
    }
}
