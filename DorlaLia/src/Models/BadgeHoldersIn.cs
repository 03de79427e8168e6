/*
 * Carries one badge holder's entry record: name, reader, time and panel time strings, badge and
 * facility numbers, area number and the APB and TA fields.
 */
using System;

namespace DorlaLia.Models
{
    public class BadgeHoldersIn
    {
        public String Id { get; set; }
        public String Name { get; set; }
        public String Reader { get; set; }
        public String Time { get; set; }
        public String PanelTime { get; set; }
        public Int32 Badge { get; set; }
        public Int32 Facility { get; set; }
        public Int32 AreaNo { get; set; }
        public String APBArea { get; set; }
        public Int32 APBIn { get; set; }
        public Int32 TAIn { get; set; }
    }
}
