/*
 * Describes one COM port entry with its port, zone numbers, address and type, all fixed at
 * construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ComPortModel
    {
        public ComPortModel()
        {
            ComPort = 1;
            // Here both ValueMember and DisplayMember are ints, unlike the lookups whose
            // DisplayMember is a string.
            ValueMember = 1;
            DisplayMember = 1;
            ZENMEZONo = 1;
            zoneid = 10;
            IPAddress = "172.16.205.5";
            Type = 3;
        }
        public int ComPort { get; }
        public int ValueMember { get; }
        public int DisplayMember { get; }
        public int ZENMEZONo { get; }
        public int zoneid { get; }
        public string IPAddress { get; }
        public int Type { get; }
    }
}
