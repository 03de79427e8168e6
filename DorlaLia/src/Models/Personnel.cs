/*
 * Flat view of one person: names, vehicle tag, activation and expiry dates, badge, facility, PIN,
 * APB area and set, and badge type. Every field except Enable is a string, so dates and numbers
 * keep whatever format the producer used.
 */
using System;

namespace DorlaLia.Models
{
    public class Personnel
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
        public bool Enable { get; set; }
    }
}
