namespace VelriRex.SDCFinder
{
    /// <summary>
    /// A badge format as PanelProtocol.FormatFormats sends it: the number, bit length and type,
    /// then a length and an offset (bit positions) for each field of the badge data.
    /// </summary>
    public class Format
    {
        public int FmtNo, FmtLength, FmtType;
        public int FmtSS, FmtSSO, FmtES, FmtESO, FmtFS, FmtFSO;
        public int FmtCLen, FmtCOff, FmtILen, FmtIOff, FmtFLen, FmtFOff, FmtDLen, FmtDOff;
        public int FmtCSLen, FmtCSOff, FmtPILen, FmtPIOff, FmtOCLen, FmtOCOff, FmtOILen, FmtOIOff;
        public int FmtPOALen, FmtPOAOff;
    }
}
