/*
 * One lockdown area: its number, its name and a nullable activation state.
 */
using System;

namespace DorlaLia.Models
{
    public class LockDown
    {
        public int AreaNo { get; set; }
        public String AreaName { get; set; }
        public Boolean? Activated { get; set; }
    }
}
