/*
 * Carries the Status value that ActivateAll applies to every threat level.
 */
using System;

namespace DorlaLia.Models
{
    public class ThreatOperation
    {
        public Boolean Status { get; set; }
    }
}
