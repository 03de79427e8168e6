/*
 * Carries event data for an object, identified by an object type key and item id, and optionally
 * an event type, badge, facility, PnlNo and device number; every property has a private setter, so
 * values are fixed once a constructor runs.
 */
using System;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// ShowEvents Message and Value
    /// </summary>
    public class ShowEventsEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves ShowEventType null and Badge, Facility, PnlNo and DeviceNo at zero.
        /// </summary>
        public ShowEventsEventArgs(string objectTypeKey, string itemObjectId) 
        {
            ObjectTypeKey = objectTypeKey;
            ItemObjectId = itemObjectId;
        }

        public ShowEventsEventArgs(string objectTypeKey, string itemObjectId, 
                                   string showEventType, long badge, int facility, int pnlNo, int deviceNo) {
            ObjectTypeKey = objectTypeKey;
            ItemObjectId = itemObjectId;
            ShowEventType = showEventType;
            Badge = badge;
            Facility = facility;
            PnlNo = pnlNo;
            DeviceNo = deviceNo;
        }

        public string ObjectTypeKey { get; private set; }
        public string ShowEventType { get; private set; }
        public string ItemObjectId { get; private set; }
        public long Badge { get; private set; }
        public int Facility { get; private set; }
        public int PnlNo { get; private set; }
        public int DeviceNo { get; private set; }

    }
}
