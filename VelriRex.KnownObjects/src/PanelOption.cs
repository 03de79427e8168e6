namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Panel options of the web client's panel page.
    /// </summary>
    public static class PanelOption
    {
        /// <summary>
        /// The panel types (the PanelType column) that the panel page tells apart. No file gives their
        /// numbers, so they take the next free ones in the order the page names them.
        /// </summary>
        public enum PanelTypeMnemonic
        {
            TELRATIXPanel,
            LanPanel,
            ExpandedMemoryControlPanel,
            Fargo8300ReleaseDevice,
            Fargo8320ReleaseDevice,
            Sargent6000MD0,
            Sargent6000MD1,
            Sargent6200MD0,
            CNetPanel,
            MatrixComandPanel,
            NetPanel,
            NetVerifyPanel,
            Additional32Readers,
            OSDPControlPanel,
            Galaxy,
            Fargo8310ReleaseDevice,
            Fargo8320ReleaseShuntDevice,
            OSDPSecureChannelControlPanel,
            PPAD,
            GalaxyDevice
        }
    }
}
