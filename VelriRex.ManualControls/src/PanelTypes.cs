namespace VelriRex.ManualControls
{
    /// <summary>
    /// Panel type codes of the panels that take a custom energize time: 3, 6 and 8 on, as the door
    /// list's own check and the map's new-generation panel check count them.
    /// </summary>
    public enum PanelTypes
    {
        NOWprime = 3,
        M2Prime = 6,
        NCompass = 8, NSpire, NIO8Out, NV6, NW6, NIO12In4Out, HX2V, NAXIS, NEO1In, HX2VW10, NVCOMPASS
    }
}
