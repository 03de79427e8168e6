namespace VelriRex.Zenmezo.Miscellaneous
{
    /// <summary>
    /// The alert settings of the reader or panel that raised the event being processed:
    /// priorities, response bits, acknowledge flags and APB areas.
    /// </summary>
    public class EventRecord
    {
        public int RespBits;
        public int ApbEntry;
        public int ApbExit;
        public int ApbType;
        public int ForcedPrior;
        public int TooLongPrior;
        public int DuressPrior;
        public int TrackPrior;
        public int VoidPrior;
        public int ApbPrior;
        public int OtherPrior;
        public int ManPrior;
        public int BypPrior;
        public int FreePrior;
        public int PinPrior;
        public int ValidPrior;
        public int CommPrior;
        public int DwnPrior;
        public int PowerPrior;
        public bool AckByp;
        public bool AckFA;
        public bool AckManual;
        public bool AckCommon;
        public bool AckValid;
        public bool BadgeUseCtrl;
        public bool ExtShunt;
    }
}
