using System;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// What the business layer hands a screen for one record: the data and its table, key and
    /// field descriptions to write back (WriteData), and the lookup lists and field display
    /// rules that only are read (StaticData).
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public class BusinessLayerClass
    {
        private BusinessLayerDataClass writeData = new BusinessLayerDataClass();
        private BusinessLayerStaticClass staticData = new BusinessLayerStaticClass();

        public BusinessLayerDataClass WriteData
        {
            get { return writeData; }
            set { writeData = value; }
        }

        public BusinessLayerStaticClass StaticData
        {
            get { return staticData; }
            set { staticData = value; }
        }

        /// <summary>
        /// True once the layer holds at least one data table; a load that found no tables is not OK.
        /// </summary>
        public bool BusinessLayerOk
        {
            get { return writeData != null && writeData.Data != null && writeData.Data.Tables.Count > 0; }
        }
    }
}
