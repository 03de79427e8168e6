/*
 * Describes one station entry with the same members as ServerModel; here the constructor marks it
 * logged on with a named operator.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class StationModel
    {

        public StationModel()
        {
            NetStationId = 1;
            Device = 0;
            Station_Type = "Host Server Workstation";
            UNCName = "HOSTPC01";
            LoggedOn = true;
            Operator = "admin";
            // Several time strings equal those in ServerModel, but they are separate literals, so
            // editing one model does not change the other.
            LoggedOnTime = "2022-01-27T09:48:23.277";
            LastUpdated = "2022-01-27T15:30:22.047";
            LogTime = "2022-01-27T09:48:23.277";
            LastChange = "2022-01-27T15:30:22.047";
        }
        public int NetStationId { get; }
        public int Device { get; }
        public string Station_Type { get; }
        public string UNCName { get; }
        public bool LoggedOn { get; }
        public string Operator { get; }
        public string LoggedOnTime { get; }
        public string LastUpdated { get; }
        public string LogTime { get; }
        public string LastChange { get; }
    }
}
