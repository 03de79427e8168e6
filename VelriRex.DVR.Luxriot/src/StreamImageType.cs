/*
 * Image type codes with None as zero and Auto as one. Each other member has its own distinct large
 * constant, and unlike PtzCapabilities the enum carries no Flags attribute.
 */
namespace VelriRex.DVR.Luxriot
{
    public enum StreamImageType
    {
        None = 0x0,
        Auto = 0x1,
        YV12 = 0x32315659,
        YUY2 = 0x32595559,
        BRGA = 0x41475242,
        LXH4 = 0x3448584C,
        LXH3 = 0x3348584C,
        LXM4 = 0x344D584C,
        LXM2 = 0x324D584C,
        LJPG = 0x504A584C,
        JPEG = 0x4745504A,
        LXMX = 0x584D584C,
        RGB24 = 0x20424752,
        BGR24 = 0x20524742,
        LXH5 = 0x3548584C,
        VP8 = 0x30385056,
        LXV8 = 0x3856584C
    }
}
