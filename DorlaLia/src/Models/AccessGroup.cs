/*
 * Pairs a display name with an integer value for one access group.
 */
using System;

namespace DorlaLia.Models
{
    public class AccessGroup
    {
        public String Name { get; set; }
        public int Value { get; set; }
    }
}
