/*
 * Describes one DVR server entry: id, name, address, login, type, flags, vendor code and last
 * update time, all set in the constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class DVRServer
    {
        public DVRServer()
        {
            DVRId = "ab4fcee6-4fd9-47c2-a66d-9e181b821831";
            ServerName = "Luxriot";
            ServerIP = "203.0.113.10";
            UserName = "demo";
            Password = "PASSWORD_PLACEHOLDER";
            // UserType is explicitly null.
            UserType = null;
            Active = true;
            EnableNotification = true;
            DVRVendor = 1;
            LastUpdated = "2022-01-24T20:44:22.817";
        }
        public string DVRId { get; }
        public string ServerName { get; }
        public string ServerIP { get; }
        public string UserName { get; }
        public string Password { get; }
        public string UserType { get; }
        public bool Active { get; }
        public bool EnableNotification { get; }
        public int DVRVendor { get; }
        public string LastUpdated { get; }
        /// <summary>
        /// DisplayMember and ValueMember are never assigned and have no setter, so every instance
        /// returns null for both.
        /// </summary>
        public string DisplayMember { get; }
        public string ValueMember { get; }
    }


}
