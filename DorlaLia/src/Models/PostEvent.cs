/*
 * Serializable event record with category, class, description, name, priority, and pending and
 * response-required flags, plus the panel, device, device object ID, badge, facility and status it
 * concerns.
 */
using System;

namespace DorlaLia.Models
{
    [Serializable]
    public class PostEvent
    {
        public int aCat { get; set; }
        public string aClass { get; set; }
        public string aDescription { get; set; }
        public string aName { get; set; }
        public bool aPending { get; set; }
        public int aPriority { get; set; }
        public bool aRespReq { get; set; }
        public int PanelNo { get; set; }
        public int DeviceNo { get; set; }
        public Guid DeviceCaObjectID { get; set; }
        public Int64 Badge { get; set; }
        public int Facility { get; set; }
        public int Status { get; set; }
    }
}
