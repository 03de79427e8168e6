using System;
using System.Collections.ObjectModel;

namespace VelriRex.Mapping.Facade
{

    /// <summary>
    /// APB collection class
    /// </summary>
    public class APBCollection : Collection<APBItem>
    {
        /// <summary>
        /// Adds an APB item to the list.
        /// </summary>
        /// <param name="pPanelNo">Panel number.</param>
        /// <param name="pReaderNo">Reader number.</param>
        /// <param name="pApbEntry">APB entry area.</param>
        /// <param name="pApbExit">APB exit area.</param>
        /// <returns>A reference to the item that was added.</returns>
        public APBItem AddApbItem(int pPanelNo, int pReaderNo, int pApbEntry, int pApbExit)
        {
            APBItem item = new APBItem(pPanelNo, pReaderNo, pApbEntry, pApbExit);

            this.Add(item);
            return item;
        }

        /// <summary>
        /// Returns an item in the list by panel number and reader number.
        /// </summary>
        /// <param name="pPanelNo">Panel number of the item.</param>
        /// <param name="pReaderNo">Reader number of the item.</param>
        /// <returns>A reference to the item, or null if not found.</returns>
        public APBItem Item(Int32 pPanelNo, int pReaderNo)
        {

            foreach (APBItem item in this)
            {
                if (item.PanelNo.Equals(pPanelNo))
                {
                    if (item.ReaderNo.ToString().Equals(pReaderNo.ToString()))
                    {
                        return item;
                    }
                }
            }
            return null;
        }
    }


}
