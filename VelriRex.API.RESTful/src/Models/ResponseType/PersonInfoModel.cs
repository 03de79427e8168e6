
/*
 * Defines a person's badge record, the same record with a company name added, and a person count,
 * all filled with fixed get-only values. PersonInfo and AllBadgesByPerson repeat the PersonID and
 * Badge 123 used by the in-list entries in InlistAllQueryFilter.cs, so a change to either value
 * has to be made in each constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class PersonInfo
    {
        public PersonInfo()
        {
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            Badge = 123;
            Facility = 0;
            Pin = 1;
            Enabled = true;
            // The activation and expiry dates are plain strings without an offset, so comparing
            // them as times needs parsing first; ExprDate is later than ActvDate.
            ActvDate = "2021-12-31T18:00:00";
            ExprDate = "2022-01-27T18:00:00";
            VehicleTag = false;
            APBArea = 1;
            APBSet = 1;
            BadgeType = 1;
            LastName = "Person1Last";
            FrstName = "Person1First";
            MiddleName = "Person1Middle";
        }
        public string PersonID { get; }
        /// <summary>
        /// Badge is a long here, while the in-list shapes hold it as an int; the value 123 fits
        /// both.
        /// </summary>
        public long Badge { get; }
        public int Facility { get; }
        public int Pin { get; }
        public bool Enabled { get; }
        public string ActvDate { get; }
        public string ExprDate { get; }
        public bool VehicleTag { get; }
        public int APBArea { get; }
        public int APBSet { get; }
        public int BadgeType { get; }
        public string LastName { get; }
        public string FrstName { get; }
        public string MiddleName { get; }
    }

    /// <summary>
    /// Has the same fourteen values as PersonInfo plus CompanyName "Company1", with no inheritance
    /// between them, so shared members must be edited in both.
    /// </summary>
    public class AllBadgesByPerson
    {
        public AllBadgesByPerson() 
        {
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            Badge = 123;
            Facility = 0;
            Pin = 1;
            Enabled = true;
            ActvDate = "2021-12-31T18:00:00";
            ExprDate = "2022-01-27T18:00:00";
            VehicleTag = false;
            APBArea = 1;
            APBSet = 1;
            BadgeType = 1;
            LastName = "Person1Last";
            FrstName = "Person1First";
            MiddleName = "Person1Middle";
            CompanyName = "Company1";
        }
        public string PersonID { get; }
        public long Badge { get; }
        public int Facility { get; }
        public int Pin { get; }
        public bool Enabled { get; }
        public string ActvDate { get; }
        public string ExprDate { get; }
        public bool VehicleTag { get; }
        public int APBArea { get; }
        public int APBSet { get; }
        public int BadgeType { get; }
        public string LastName { get; }
        public string FrstName { get; }
        public string MiddleName { get; }
        public string CompanyName { get; }
    }
    public class PersonnelsCount
    {
        /// <summary>
        /// The count is fixed at 56 and does not come from the records above.
        /// </summary>
        public PersonnelsCount()
        {
            result = 56;
        }
        public int result { get; }
    }
}
