using System;
using System.Collections.ObjectModel;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// One column of a paged grid: name, position, header text, width and format.
    /// </summary>
    [Serializable]
    public class ColumnObj
    {
        public string ColumnName { get; set; }
        public string ActualColumnName { get; set; }
        public string TableName { get; set; }
        public int Position { get; set; }
        public string DisplayText { get; set; }
        public int Width { get; set; }
        public string Format { get; set; }
    }

    /// <summary>
    /// A core object type with its name and the type of its parent.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public class CoreObjectDef
    {
        public int ObjectType { get; set; }
        public string ObjectTypeName { get; set; }
        public int ParentObjectType { get; set; }
    }

    /// <summary>
    /// Anti-passback change sent between com server clusters. ApbArea carries the broadcast event
    /// code and ApbInOut the area, as the com servers read them back.
    /// </summary>
    [Serializable]
    public class ApbBroadcast
    {
        public ApbBroadcast(int pSendingZenmezoCluster, long pBadge, int pFacility, int pApbArea, int pApbInOut, int pClientAppType)
        {
            SendingZenmezoCluster = pSendingZenmezoCluster;
            Badge = pBadge;
            Facility = pFacility;
            ApbArea = pApbArea;
            ApbInOut = pApbInOut;
            ClientAppType = pClientAppType;
        }

        public int SendingZenmezoCluster { get; set; }
        public long Badge { get; set; }
        public int Facility { get; set; }
        public int ApbArea { get; set; }
        public int ApbInOut { get; set; }
        public int ClientAppType { get; set; }
    }

    /// <summary>
    /// Status broadcast from the business layer to its clients.
    /// </summary>
    [Serializable]
    public class MblBroadcast
    {
    }

    public class FoundPeerEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A partition given to a role or operator, with its restriction level.
    /// </summary>
    [Serializable]
    public class RolePartition
    {
        public Guid PartitionId { get; set; }
        public int Restriction { get; set; }
        public bool IsPrimaryPartition { get; set; }
    }

    /// <summary>
    /// An active threat level.
    /// </summary>
    [Serializable]
    public class ThreatLevelList
    {
        public int Level { get; set; }
    }

    /// <summary>
    /// Event history filter; an empty text value filters nothing.
    /// </summary>
    [Serializable]
    public class BadgeFilterClass
    {
        public string Badge { get; set; }
        public string Last { get; set; }
        public string First { get; set; }
        public string Status { get; set; }
        public string Cat { get; set; }
        public string Dept { get; set; }
        public string Partition { get; set; }
        public string PartitionName { get; set; }
        public string Arch { get; set; }
        public Guid caObjectId { get; set; }
        public string EventDBServer { get; set; }
        public string EventDB { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ThruDate { get; set; }
        public int TimeFormat { get; set; }
        public int UTCOffSet { get; set; }

        /// <summary>
        /// True when both ends of the date range are set.
        /// </summary>
        public bool IsUsingDate
        {
            get { return FromDate != DateTime.MinValue && ThruDate != DateTime.MinValue; }
        }

        public void Clear()
        {
            Badge = Last = First = Status = Cat = Dept = Partition = PartitionName = Arch = string.Empty;
            caObjectId = Guid.Empty;
            FromDate = ThruDate = DateTime.MinValue;
        }
    }

    /// <summary>
    /// Database settings of one company of a multi-company installation.
    /// </summary>
    [Serializable]
    public class CompanyDatabaseSettings
    {
        public int CompanyNumber { get; set; }
        public CompanyCollection.DataBaseType DatabaseType { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    [Serializable]
    public class CompanyCollection : Collection<CompanyDatabaseSettings>
    {
        public enum DataBaseType
        {
            Config = 0,
            Event = 1
        }

        /// <summary>
        /// The company's settings for that database, or null.
        /// </summary>
        public CompanyDatabaseSettings GetCompanyDatabaseSettings(int pCompanyNumber, DataBaseType pDataBaseType)
        {
            foreach (CompanyDatabaseSettings db in this)
            {
                if (db.CompanyNumber == pCompanyNumber && db.DatabaseType == pDataBaseType)
                    return db;
            }
            return null;
        }
    }

    /// <summary>
    /// One batch modify request: the badge range, the criteria that pick badges and persons, and
    /// the values to write.
    /// </summary>
    [Serializable]
    public class BatchModifyData
    {
        public BatchModifyType BatchModifyType { get; set; }
        public long BadgeLow { get; set; }
        public long BadgeHigh { get; set; }
        public int Facility { get; set; }
        public bool IncludeFaility { get; set; }
        public Guid IncludePartitoinID { get; set; }
        public bool SendBadgesToPanels { get; set; }
        public int UtcOffset { get; set; }
        public Guid OperatorId { get; set; }
        public string LastWorkStation { get; set; }
        public QueryParamList BadgeCritParamList { get; set; } = new QueryParamList();
        public QueryParamList PersonCritParamList { get; set; } = new QueryParamList();
        public QueryParamList AccessCritParamList { get; set; } = new QueryParamList();
        public QueryParamList PersonParamList { get; set; } = new QueryParamList();
        public QueryParamList BadgeParamsList { get; set; } = new QueryParamList();
        public QueryParamList AccessParamList { get; set; } = new QueryParamList();
        public QueryParamList CategoriesParamList { get; set; } = new QueryParamList();
        public QueryParamList CustomParamList { get; set; } = new QueryParamList();
    }
}

namespace VelriRex.KnownObjects.API
{
    [Serializable]
    public class BadgeObj
    {
        public long Badge { get; set; }
        public int Facility { get; set; }
    }
}
