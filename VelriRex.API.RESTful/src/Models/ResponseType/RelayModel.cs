/*
 * Relay and RelayInfo each describe one relay with fixed values assigned in their constructors and
 * exposed through get-only properties, so every instance carries the same data. Relay holds a
 * value-and-label pair plus two flags, and RelayInfo holds a fuller record built from the same
 * panel and relay numbers.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class Relay
    {
        public Relay()
        {
            pnlref = 2;
            ValueMember = 2;
            DisplayMember = "Panel1 Relay 02";
            Enabled = false;
            PanelEnabled = true;
        }
        public int pnlref { get; }
        public int ValueMember { get; }
        public string DisplayMember { get; }
        public bool Enabled { get; }
        public bool PanelEnabled { get; }
    }

    public class RelayInfo
    {
        public RelayInfo()
        {
            PnlRef = 2;
            RelNo = 2;
            // This line must run after PnlRef and RelNo are assigned, because it reads them; with
            // both at 2 it yields "2     - 2".
            Panel_Relay = PnlRef + "     - " + RelNo;
            Device_Name = "Panel1 Relay 02";
            Enable = false;
            Report_Activity = false;
            Normally_Energized = false;
            Energize_Time = 0;
            Track_Schedule = 0;
            Alert_Priority = 1;
            // Last_Edit is kept as a plain string, so it is never parsed or checked as a date.
            Last_Edit = "2022-01-18T11:05:32.693";
        }
        public int PnlRef { get; }
        public int RelNo { get; }
        public string Panel_Relay { get; }
        public string Device_Name { get; }
        public bool Enable { get; }
        public bool Report_Activity { get; }
        public bool Normally_Energized { get; }
        public int Energize_Time { get; }
        public int Track_Schedule { get; }
        public int Alert_Priority { get; }
        public string Last_Edit { get; }
    }
}
