/*
 * Carries a map point Guid, a device Guid and X/Y coordinates as doubles; both Guids stay
 * Guid.Empty until assigned.
 */
using System;

namespace VelriRex.Mapping.Components
{
    public class MoveDeviceEventArgs : EventArgs
    {
        public Guid MapPointUID = Guid.Empty;
        public Guid DeviceObjectID = Guid.Empty;
        public double XLoc;
        public double YLoc;
    }
}
