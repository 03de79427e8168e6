/*
 * Input to ScheduleService.Crud, which passes its fields to the API's schedule-change operation.
 * Operation selects the action, and when it is 0 Crud overwrites caObjectId with Guid.Empty.
 */
using System;

namespace DorlaLia.Models
{
    public class ScheduleChangeRequest
    {
        public Guid caObjectId { get; set; }
        public String Description { get; set; }
        public Int32 DeviceType { get; set; }
        public Int32 PanelNo { get; set; }
        public Int32 DeviceNo { get; set; }
        public Int32 FieldNo { get; set; }
        public Int32 ScheduleNo { get; set; }
        
        public String DeviceText { get; set; }
        public String FieldInText { get; set; }

        /// <summary>
        /// Crud calls ToLocalTime on both dates: a Local kind is kept as is, while Utc and
        /// Unspecified values are shifted from UTC to the server's local time.
        /// </summary>
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public UInt16 Operation { get; set; }
        public Boolean isActive { get; set; }
    }
}
