/*
 * Holds one badge record for a person. The constructor fixes every value and the properties are
 * get-only, so all instances match and none can be changed later. The using directive supplies
 * Object for userFields.
 */
using System;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class BadgeAModel
    {
        public BadgeAModel()
        {
            personID= "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            badge = 123;
            facility = 0;
            pin = 1;
            enabled = true;
            // actvDate and exprDate are plain strings, so this type does no parsing and no check
            // that one comes before the other.
            actvDate = "2021-12-31T18:00:00";
            exprDate = "2022-01-27T18:00:00";
            vehicleTag = false;
            apbArea = 1;
            apbSet = 1;
            badgeType = 1;
            lastName = "Person1Last";
            frstName = "Person1First";
            middleName = "Person1Middle";
            companyID = 1;
            companyName = "Company1";
            departmentName = "Department1";
            // userFields is typed as Object and set to null, so a consumer gets no field list
            // here; BadgeBModel carries the same record with a typed list instead.
            userFields = null;
        }
        public string personID { get; }
        public int badge { get; }
        public int facility { get; }
        public int pin { get; }
        public bool enabled { get; }
        public string actvDate { get; }
        public string exprDate { get; }
        public bool vehicleTag { get; }
        public int apbArea { get; }
        public int apbSet { get; }
        public int badgeType { get; }
        public string lastName { get; }
        public string frstName { get; }
        public string middleName { get; }
        public int companyID { get; }
        public string companyName { get; }
        public string departmentName { get; }
        public Object userFields { get; }
    }
}
