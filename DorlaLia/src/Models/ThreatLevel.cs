/*
 * One threat level: number, description, activation flag and lockout area; ThreatLevelService.Get
 * never leaves Activated null.
 */
using System;

namespace DorlaLia.Models
{
    public class ThreatLevel
    {
        public int Level { get; set; }
        public String Description { get; set; }
        public Boolean? Activated { get; set; }
        public int LockoutArea { get; set; }
    }
}
