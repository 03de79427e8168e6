/*
 * Holds one APB setting for a reader: the panel and reader numbers that identify it, and its entry
 * and exit area numbers. APBCollection creates these items and finds them by panel and reader.
 * MapFacade.UpdateMap copies ApbEntry and ApbExit into the matching reader row before saving.
 */
namespace VelriRex.Mapping.Facade
{
    /// <summary>
    /// Summary description for APBItem.
    /// </summary>
    public class APBItem
    {
        public APBItem(int pPanelNo, int pReaderNo, int pApbEntry, int pApbExit)
        {

            this.PanelNo = pPanelNo;
            this.ReaderNo = pReaderNo;
            this.ApbEntry = pApbEntry;
            this.ApbExit = pApbExit;
        }

        private int panelNo;
        private int readerNo;
        private int apbEntry;
        private int apbExit;
        public int PanelNo
        {
            get { return panelNo; }
            set { panelNo = value; }
        }
        public int ReaderNo
        {
            get { return readerNo; }
            set { readerNo = value; }
        }
        public int ApbEntry
        {
            get { return apbEntry; }
            set { apbEntry = value; }
        }
        public int ApbExit
        {
            get { return apbExit; }
            set { apbExit = value; }
        }


    }
}
