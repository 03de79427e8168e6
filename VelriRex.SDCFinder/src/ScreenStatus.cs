namespace VelriRex.SDCFinder
{
    /// <summary>
    /// Steps of PanelProtocol.FormatFirmware (its CaState): open the file, then send blocks.
    /// </summary>
    public enum ScreenStatus
    {
        OPEN = 0,
        BLOCK = 1
    }
}
