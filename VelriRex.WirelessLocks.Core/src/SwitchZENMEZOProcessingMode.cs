using VelriRex.KnownObjects;

namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// Operations of the communications server callback that switch the wireless processing.
    /// </summary>
    public enum SwitchZENMEZOProcessingMode
    {
        PauseForServerShutDown = KnownConstants.WLSvrShutdown
    }
}
