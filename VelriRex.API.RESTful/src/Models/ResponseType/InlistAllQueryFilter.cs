/*
 * Defines four get-only shapes for in-list entries and a badge-list result, each filled with fixed
 * literals by its constructor. InlistAllQuery, InlistAllQueryFilter and InlistQuery share thirteen
 * members, and the last two add PnlNo and RdrNo. The person values match PersonInfo in
 * PersonInfoModel.cs. Nothing links the classes at runtime, so keeping their values in step means
 * editing each constructor by hand.
 */
using System.Web;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    /// <summary>
    /// Every member is a get-only auto-property, so the constructor is the only place its value can
    /// be set.
    /// </summary>
    public class InlistAllQuery
    {
        public InlistAllQuery() 
        {
            Name = "Person1Last; Person1First";
            Reader = "Reader 1";
            // Time, UTCTime and PanelTime hold the same literal, and nothing derives one from
            // another, so changing one leaves the others as they were.
            Time = "2022-01-24T14:44:37.083";
            APBArea = "None";
            APBIn = true;
            TAIn = false;
            UTCTime = "2022-01-24T14:44:37.083";
            UTCOffset = 360;
            // This PersonID and Badge 123 are the values PersonInfo and AllBadgesByPerson use;
            // Badge is an int here but a long there.
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            Badge = 123;
            Facility = 0;
            AreaNo = 0;
            PanelTime = "2022-01-24T14:44:37.083";
        }
        public string Name { get;  }
        public string Reader { get;  }
        public string Time { get;  }
        public string APBArea { get;  }
        public bool APBIn { get;  }
        public bool TAIn { get;  }
        public string UTCTime { get;  }
        public int UTCOffset { get;  }
        public string PersonID { get;  }
        public int Badge { get; }
        public int Facility { get;  }
        public int AreaNo { get;  }
        public string PanelTime { get;  }
    }

    /// <summary>
    /// Has the same thirteen members and values as InlistAllQuery, plus PnlNo and RdrNo, both set
    /// to 1.
    /// </summary>
    public class InlistAllQueryFilter
    {
        public InlistAllQueryFilter()
        {
            // The Name literal joins PersonInfo's LastName and FrstName with a semicolon; it is a
            // fixed string, not built from those properties.
            Name = "Person1Last; Person1First";
            Reader = "Reader 1";
            Time = "2022-01-24T14:44:37.083";
            APBArea = "None";
            APBIn = true;
            TAIn = false;
            UTCTime = "2022-01-24T14:44:37.083";
            UTCOffset = 360;
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            Badge = 123;
            Facility = 0;
            AreaNo = 0;
            PanelTime = "2022-01-24T14:44:37.083";
            PnlNo = 1;
            RdrNo = 1;
        }
        public string Name { get; }
        public string Reader { get; }
        public string Time { get; }
        public string APBArea { get; }
        public bool APBIn { get; }
        public bool TAIn { get; }
        public string UTCTime { get; }
        public int UTCOffset { get; }
        public string PersonID { get; }
        public int Badge { get; }
        public int Facility { get; }
        public int AreaNo { get; }
        public string PanelTime { get; }
        public int PnlNo { get; }
        public int RdrNo { get; }
    }

    /// <summary>
    /// Has the same members as InlistAllQueryFilter, but Reader reads "Reader1" without the space,
    /// and all three time strings carry a different instant.
    /// </summary>
    public class InlistQuery
    {
        public InlistQuery()
        {
            Name = "Person1Last; Person1First";
            Reader = "Reader1";
            Time = "2022-01-28T08:06:07.42";
            APBArea = "None";
            APBIn = true;
            TAIn = false;
            UTCTime = "2022-01-28T08:06:07.42";
            UTCOffset = 360;
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            Badge = 123;
            Facility = 0;
            AreaNo = 0;
            PanelTime = "2022-01-28T08:06:07.42";
            PnlNo = 1;
            RdrNo = 1;
        }
        public string Name { get; }
        public string Reader { get; }
        public string Time { get; }
        public string APBArea { get; }
        public bool APBIn { get; }
        public bool TAIn { get; }
        public string UTCTime { get; }
        public int UTCOffset { get; }
        public string PersonID { get; }
        public int Badge { get; }
        public int Facility { get; }
        public int AreaNo { get; }
        public string PanelTime { get; }
        public int PnlNo { get; }
        public int RdrNo { get; }
    }

    /// <summary>
    /// Both counts are fixed: Result is 0 and ResultSize is 1 on every instance.
    /// </summary>
    public class InlistQueryBadgeListModel
    {
        public InlistQueryBadgeListModel()
        {
            Result = 0;
            ResultSize = 1;
        }
        public int Result { get; }
        public int ResultSize { get; }
    }
}
