/*
 * Reports one device's status: type, group, names, panel and device numbers, change times, card
 * and AG counters, object id and offset. All values come from the constructor and cannot be
 * changed afterwards.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class DeviceStatusModel
    {
        public DeviceStatusModel()
        {
            Type = 4;
            Group_Name = "Panels";
            // Description repeats the state and counter values as one text line, so it matches the
            // separate MaxCards, UsedCards, ExpMem, MaxAg and UsedAg properties only while both
            // are edited together.
            Description = "State: Not Available; Vers: ; Max Cards: 0; Used Cards: 0; ExpMem: 0; MaxAg: 0; UsedAg: 0";
            Device_Name = "Panel1";
            Panel_Name = "Panel1";
            PanelNo = 2;
            Dev_No = 2;
            Last_Change = "2022-01-03T10:13:07.693";
            Local_Date = "2022-01-03T10:13:07.693";
            Version = "";
            MaxCards = 0;
            UsedCards = 0;
            ExpMem = 0;
            MaxAg = 0;
            UsedAg = 0;
            // caObjectId differs in casing from the caObjectID used elsewhere, so code reading it
            // must use this exact spelling.
            caObjectId = "72a2a86b-ee9d-4573-ae2c-4ce0b242370b";
            UTCOffset = 360;
            DeviceCategory = 0;
        }
        public int Type { get; }
        public string Group_Name { get; }
        public string Description { get; }
        public string Device_Name { get; }
        public string Panel_Name { get; }
        public int PanelNo { get; }
        public int Dev_No { get; }
        public string Last_Change { get; }
        public string Local_Date { get; }
        public string Version { get; }
        public int MaxCards { get; }
        public int UsedCards { get; }
        public int ExpMem { get; }
        public int MaxAg { get; }
        public int UsedAg { get; }
        public string caObjectId { get; }
        public int UTCOffset { get; }
        public int DeviceCategory { get; }
    }
}
