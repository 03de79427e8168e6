/*
 * Plain record for one threat-level row, filled field by field by the facade's threat-level
 * readers.
 */
using System;

namespace VelriRex.Mapping.Facade.DataModel
{
    public class ThreatLevelDataModel
    {
        public int LockdownID;
        public string Description;
        public int LockdownColor;
        public bool Active;
        public int LockoutArea;
        public Guid caObjectID;
        public DateTime LastUpdated;
    }
}
