/*
 * Relay describes one relay by panel, number, name and activation; RelayOperation carries a UInt16
 * status for a relay action.
 */
using System;

namespace DorlaLia.Models
{
    public class Relay
    {
        public int PanelNo { get; set; }
        public int RelayNo { get; set; }
        public String RelayName { get; set; }
        public Boolean Activated { get; set; }
    }

    public class RelayOperation
    {
        public UInt16 Status { get; set; }
    }
}
