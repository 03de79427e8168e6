/*
 * Plain data for a server: numeric id, IP string, name.
 */
namespace VelriRex.DVR.Luxriot
{
    public class Server
    {
        public uint Id { get; set; }
        public string Ip { get; set; }
        public string Name { get; set; }
    }
}
