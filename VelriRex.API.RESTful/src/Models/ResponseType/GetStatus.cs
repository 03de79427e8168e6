/*
 * Describes one device status row with fixed, read-only values set in the constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class GetStatus
    {
        public GetStatus()
        {
            Type = 4;
            Group_Name = "Panels";
            // Description repeats the state, version and card and memory counters as text. It is a
            // separate literal, so changing MaxCards, UsedCards, ExpMem, MaxAg or UsedAg leaves it
            // unchanged.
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
            caObjectId = "72a2a86b-ee9d-4573-ae2c-4ce0b242370b";
            UTCOffset = 360;
            Status = 1;
            IsWireless = 0;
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
        /// <summary>
        /// UTCOffset is long here, while the other models in this namespace use int for their
        /// offset.
        /// </summary>
        public long UTCOffset { get; }
        public int Status { get; }
        /// <summary>
        /// IsWireless is an int rather than a bool, as it is in GetStatusDefinition.
        /// </summary>
        public int IsWireless { get; }
    }
}
