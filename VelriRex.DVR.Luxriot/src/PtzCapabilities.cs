/*
 * Bit flags for PTZ features; they combine with OR, and None means no bits are set.
 */
using System;

namespace VelriRex.DVR.Luxriot
{
    [Flags]
    public enum PtzCapabilities
    {
        None = 0x0,
        Determined = 0x2,
        PanTilt = 0x4,
        Zoom = 0x8,
        Focus = 0x10,
        AutoFocus = 0x20,
        Iris = 0x40,
        OverwritePresetPosition = 0x80
    }
}
