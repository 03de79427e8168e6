/*
 * Serializable holder for a badge number, a facility number, an enabled flag and an object id, all
 * set by the single constructor.
 */
using System;

namespace VelriRex.KnownObjects
{
    [Serializable]
    public class PrivacyBadgeData
    {
        public PrivacyBadgeData(long badge, int facility, bool enabled, Guid badgeCaObjectId)
        {
            this.Badge = badge;
            this.Facility = facility;
            this.Enabled = enabled;
            this.BadgeCaObjectId = badgeCaObjectId;
        }
        public long Badge { get; set; }
        public int Facility { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// The private setter means only this class can change the id after construction.
        /// </summary>
        public Guid BadgeCaObjectId { get; private set; }
    }
}
