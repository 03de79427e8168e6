/*
 * BadgeInfo holds a card holder's name, badge, facility and PIN as strings plus an enable flag;
 * BadgeFacility pairs numeric badge and facility IDs.
 */
using System;

namespace DorlaLia.Models
{
    public class BadgeInfo
    {
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String Badge { get; set; }
        public String Facility { get; set; }
        public String Pin { get; set; }
        public bool Enable { get; set; }
    }

    public class BadgeFacility
    {
        public Int32 BadgeID { get; set; }
        public Int32 FacilityID { get; set; }
    }
    
}
