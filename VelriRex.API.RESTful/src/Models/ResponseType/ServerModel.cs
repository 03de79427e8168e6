/*
 * Describes one station entry with the same members as StationModel, differing only in the values
 * the constructor sets; every property is get-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ServerModel
    {
        public ServerModel()
        {
            NetStationId = 1;
            Device = 100;
            Station_Type = "Host ZENMEZO Service";
            UNCName = "HOSTPC01";
            LoggedOn = false;
            Operator = "System";
            // LoggedOnTime and LogTime hold the same text, as do LastUpdated and LastChange, but
            // each is a separate literal that can be changed alone.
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
