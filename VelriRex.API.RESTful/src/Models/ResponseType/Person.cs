/*
 * Summarises one person: names, person id, badge and facility, object id, enabled flag and
 * company. The names, ids and badge number equal those in the badge info models.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class Person
    {
        public Person()
        {
            FrstName = "First";
            LastName = "Last";
            MiddleName = "Middle";
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            Badge = 123;
            Facility = 0;
            caObjectID = "4c3b181c-5803-4d6b-a076-4c984a800f16";

            Enabled = false;
            CompanyID = 1;
            CompanyName = "Company1";
        }
        public string FrstName { get; }
        public string LastName { get; }
        public string MiddleName { get; }
        public string PersonID { get; }
        public int Badge { get; }
        public int Facility { get; }
        public string caObjectID { get; }
        public bool Enabled { get; }
        /// <summary>
        /// CompanyID is a nullable int, so it can hold null for a person with no company; the
        /// constructor sets it to 1.
        /// </summary>
        public int? CompanyID { get; }
        public string CompanyName { get; }
    }
}
