/*
 * Request for a door action: a status string, badge and facility numbers, an optional PIN and a
 * flag.
 */
using System;

namespace DorlaLia.Models
{
    public class DoorOperation
    {
        public String Status { get; set; }
        public Int64 Badge { get; set; }
        public Int32 Facility { get; set; }
        public Int32? Pin { get; set; }
        public Boolean requestStatus { get; set; }
    }
}
