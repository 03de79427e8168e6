/*
 * Detail view of one person with the same fields as Personnel plus sixteen slots AGNo1 to AGNo16.
 * Unlike PersonnelRequest, every slot and number here is a string, so values taken from this view
 * must be parsed before they can fill a PersonnelRequest, and empty or non-numeric slots need
 * handling at that point.
 */
using System;

namespace DorlaLia.Models
{
    public class SinlgePersonView
    {
        public String Id { get; set; }
        public String FirstName { get; set; }
        public String MiddleName { get; set; }
        public String LastName { get; set; }
        public String VehicleTag { get; set; }
        public String ActvDate { get; set; }
        public String ExprDate { get; set; }
        public String Badge { get; set; }
        public String Facility { get; set; }
        public String Pin { get; set; }
        public String APBArea { get; set; }
        public String APBSet { get; set; }
        public String BadgeType { get; set; }
        /// <summary>
        /// The matching PersonnelRequest fields are UInt16, so only text that parses to 0 to 65535
        /// fits there.
        /// </summary>
        public String AGNo1 { get; set; }
        public String AGNo2 { get; set; }
        public String AGNo3 { get; set; }
        public String AGNo4 { get; set; }
        public String AGNo5 { get; set; }
        public String AGNo6 { get; set; }
        public String AGNo7 { get; set; }
        public String AGNo8 { get; set; }
        public String AGNo9 { get; set; }
        public String AGNo10 { get; set; }
        public String AGNo11 { get; set; }
        public String AGNo12 { get; set; }
        public String AGNo13 { get; set; }
        public String AGNo14 { get; set; }
        public String AGNo15 { get; set; }
        public String AGNo16 { get; set; }
        public bool Enable { get; set; }
    }
}
