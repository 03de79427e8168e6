using System.Data;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// What DeleteData found out about the deleted record: its data, the panel and ZENMEZO it
    /// belongs to and the keys, so that the caller can tell the communications server.
    /// </summary>
    public class DeleteDataClass
    {
        public DataSet BlcWriteData { get; set; }
        public string PnlValueName { get; set; }
        public string PnlValueTableName { get; set; }
        public string ZENMEZONoValueName { get; set; }
        public string ZENMEZONoValueTableName { get; set; }
        public int PnlNo { get; set; }
        public int ZenmezoNo { get; set; }
        public string UNCName { get; set; }
        public bool CallBack { get; set; }
        public int Operation { get; set; }
        public bool SendToAllPanels { get; set; }
        public int Key1Value { get; set; }
        public long Key4Value { get; set; }
        public string Key4Name { get; set; }
    }
}
