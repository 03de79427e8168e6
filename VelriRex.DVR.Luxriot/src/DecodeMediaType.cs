/*
 * Codec identifiers passed when native receivers and decoders are created; Unknown is -1, so MPEG4
 * takes the zero value.
 */
namespace VelriRex.DVR.Luxriot
{
    public enum DecodeMediaType
    {
        Unknown = -1,
        MPEG4   = 0,
        H264    = 1,
        H263    = 2,
        MPEG2   = 3,
        JPEG    = 4,
        MXPEG   = 5,
        H265    = 6,
        VP8     = 7
    }
}
