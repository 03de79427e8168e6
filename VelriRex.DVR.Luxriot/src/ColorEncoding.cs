/*
 * Lists the YUV420 and YUV444 color encodings, with Undefined as the zero default.
 */
namespace VelriRex.DVR.Luxriot
{
    public enum ColorEncoding
    {
        Undefined = 0,
        YUV420 = 1,
        YUV444 = 2
    }
}
