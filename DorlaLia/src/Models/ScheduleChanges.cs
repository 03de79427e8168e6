/*
 * Row of the schedule change list that ScheduleService.Get builds. Each start and end is split
 * into short date and short time strings in the server's current culture, and the numeric fields
 * come from integer columns.
 */
using System;

namespace DorlaLia.Models
{
    public class ScheduleChanges
    {
        public String caObjectId { get; set; }
        public String Description { get; set; }
        public String StartDate { get; set; }
        public String EndDate { get; set; }

        public String StartTime { get; set; }
        public String EndTime { get; set; }

        /// <summary>
        /// Get leaves this null unless the source cell holds a boolean.
        /// </summary>
        public Boolean? Active { get; set; }

        public Int32 SchId { get; set; }
        public Int32 Device { get; set; }
        public Int32 PnlNo { get; set; }
        public Int32 DeviceNo { get; set; }
        public Int32 Schedule { get; set; }
        public Int32 FieldNo { get; set; }
        public String FieldIn { get; set; }
        public String ValueIn { get; set; }
    }
}
