/*
 * Pairs a device object's Guid with its DeviceType. DeviceObjectIDTemp starts as Guid.Empty, and
 * the constructor leaves it unchanged.
 */
using System;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Components
{
    public class DeviceInfo
    {
        public Guid DeviceObjectID = Guid.Empty;
        public Guid DeviceObjectIDTemp = Guid.Empty;
        public DeviceType ObjectType;

        public DeviceInfo(Guid deviceObjectID,DeviceType objectType)
        {
            DeviceObjectID = deviceObjectID;
            ObjectType = objectType;
        }
    }
}
