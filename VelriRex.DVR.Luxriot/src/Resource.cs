/*
 * Plain data for a resource: id, title, server id, type.
 */
namespace VelriRex.DVR.Luxriot
{
    public class Resource
    {
        public uint Id { get; set; }
        public string Title { get; set; }
        public uint Server { get; set; }
        public uint Type { get; set; }
    }
}
