/*
 * Input for a personnel operation chosen by Operation. The request can carry both the current and
 * the new badge and facility, and sixteen fixed UInt16 slots AGNo1 to AGNo16, each limited to 0 to
 * 65535.
 */
using System;

namespace DorlaLia.Models
{
    public class PersonnelRequest
    {
        /// <summary>
        /// Nullable, unlike NewFacility and NewBadge, so an absent current value can be told apart
        /// from zero.
        /// </summary>
        public UInt16? Facility { get; set; }
        public UInt64? Badge { get; set; }
        public UInt16 NewFacility { get; set; }
        public UInt64 NewBadge { get; set; }
        public Guid PersonnelId { get; set; }

        public Int32 Pin { get; set; }
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String MI { get; set; }
        public UInt16 AGNo1 { get; set; }
        public UInt16 AGNo2 { get; set; }
        public UInt16 AGNo3 { get; set; }
        public UInt16 AGNo4 { get; set; }
        public UInt16 AGNo5 { get; set; }
        public UInt16 AGNo6 { get; set; }
        public UInt16 AGNo7 { get; set; }
        public UInt16 AGNo8 { get; set; }
        public UInt16 AGNo9 { get; set; }
        public UInt16 AGNo10 { get; set; }
        public UInt16 AGNo11 { get; set; }
        public UInt16 AGNo12 { get; set; }
        public UInt16 AGNo13 { get; set; }
        public UInt16 AGNo14 { get; set; }
        public UInt16 AGNo15 { get; set; }
        public UInt16 AGNo16 { get; set; }
        public UInt16 Operation { get; set; }
        public Boolean Enable { get; set; }
    }
}
