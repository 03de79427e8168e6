/*
 * Describes one device in a panel status listing. Type, card count and category are integers,
 * while the card and memory limits, the maxAg and usedAg values, and the panel and device numbers
 * are strings, so callers must parse them before any arithmetic.
 */
using System;

namespace DorlaLia.Models
{
    public class PanelStatus
    {
        public int DeviceType { get; set; }
        public String DeviceName { get; set; }
        public String Description { get; set; }
        public String Version { get; set; }
        public int CardCount { get; set; }
        public String maxCards { get; set; }
        public String expMem { get; set; }
        public String maxAg { get; set; }
        public String GroupName { get; set; }
        public String PanelName { get; set; }
        public String usedAg { get; set; }
        public String PanelNo { get; set; }
        public String DevNo { get; set; }
        public int DeviceCategory { get; set; }
    }
}
