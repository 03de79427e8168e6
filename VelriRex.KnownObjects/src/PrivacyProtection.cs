/*
 * Serializable data for privacy processing: a database identified by server, name and type, and a
 * person together with their badges.
 */
using System;
using System.Collections.Generic;

namespace VelriRex.KnownObjects
{
    [Serializable]
    public class DatabaseItem
    {
        /// <summary>
        /// The constructor fixes the database identity through private setters; the update count
        /// and the live-config flag stay settable and start at 0 and false.
        /// </summary>
        public string DatabaseServerName { get; private set; }
        public string DatabaseName { get; private set; }
        public int DatabaseType { get; private set; }

        // Needed to be serializable and pass this to middle tier.
        public int PrivacyModePersonUpdateCount  { get; set; }
        public bool IsLiveConfigDatabase { get; set; }

        public DatabaseItem(string databaseServerName,string databaseName, int databaseType)
        {
            this.DatabaseServerName = databaseServerName;
            this.DatabaseName = databaseName;
            this.DatabaseType = databaseType;
            this.PrivacyModePersonUpdateCount = 0;
            this.IsLiveConfigDatabase = false;
        }
    }

    [Serializable]
    public class PrivacyPersonnelData
    {
        public Guid PersonID { get; private set; }
        public string LastName { get; private set; }
        public string FrstName { get; private set; }
        public int TotalBadgeCount { get; set; }
        public int PrivacyModeStatus { get; set; }
        public DateTime BadgeDisabledDate { get; set; }

        /// <summary>
        /// The constructor starts Badges as an empty list; TotalBadgeCount is not set there and
        /// stays 0.
        /// </summary>
        public List<PrivacyBadgeData> Badges { get; set; }

        /// <summary>
        /// Neither class has a parameterless constructor, so neither meets the new() constraint of
        /// MetadataSerializer.
        /// </summary>
        public PrivacyPersonnelData(Guid personID,string lastName, string frstName, DateTime badgeDisabledDate, int privacyModeStatus)
        {
            this.PrivacyModeStatus = privacyModeStatus;
            this.PersonID   = personID;
            this.LastName   = lastName;
            this.FrstName   = frstName;
            this.BadgeDisabledDate = badgeDisabledDate;
            this.Badges     = new List<PrivacyBadgeData>();
        }
    }
}
