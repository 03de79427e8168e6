/*
 * Carries the single boolean Status for a lockdown operation.
 */
using System;

namespace DorlaLia.Models
{
    public class LockDownOperation
    {
        public Boolean Status { get; set; }
    }
}
