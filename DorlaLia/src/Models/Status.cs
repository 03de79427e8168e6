/*
 * Device status summary with type, name, description, version, card count and category, using the
 * same property types as the matching PanelStatus fields.
 */
using System;

namespace DorlaLia.Models
{
    public class Status
    {
        public int DeviceType { get; set; }
        public String DeviceName { get; set; }
        public String Description { get; set; }
        public String Version { get; set; }
        public int CardCount { get; set; }
        public int DeviceCategory { get; set; }
    }
}
