/*
 * Describes one scheduled change to a device: its time window, active flag, target panel and
 * device, and the field and value to apply. All values are fixed and read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ScheduleChanges
    {
        public ScheduleChanges()
        {
            Description_Text = "ScheduledChanges";
            Device_Name = "Doors";
            // Start_Date and End_Date are strings, so nothing here checks that the end comes after
            // the start.
            Start_Date = "2022-01-24T18:00:00";
            End_Date = "2022-01-25T18:00:00";
            Active = false;
            caObjectID = "2de86d41-36c6-4293-950d-b063a33b285a";
            SchId = 1;
            Device = 0;
            PnlNo = 1;
            DeviceNo = 1;
            Schedule = 1;
            // FieldNo, FieldIn and ValueIn are independent literals, with no lookup between them.
            FieldNo = 1;
            FieldIn = "Doors";
            ValueIn = "Lock A39072A5 Reader";
        }
        public string Description_Text { get; }
        public string Device_Name { get; }
        public string Start_Date { get; }
        public string End_Date { get; }
        public bool Active { get; }
        public string caObjectID { get; }
        public int SchId { get; }
        public int Device { get; }
        public int PnlNo { get; }
        public int DeviceNo { get; }
        public int Schedule { get; }
        public int FieldNo { get; }
        public string FieldIn { get; }
        public string ValueIn { get; }
    }
}
