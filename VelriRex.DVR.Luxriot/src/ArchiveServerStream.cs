/*
 * Pairs an archive server id with a Streams count, listed per Channel.
 */
namespace VelriRex.DVR.Luxriot
{
    public class ArchiveServerStream
    {
        public uint Id { get; set; }
        public uint Streams { get; set; }
    }
}
