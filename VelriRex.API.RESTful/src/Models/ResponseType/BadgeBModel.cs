/*
 * Holds the same badge record as BadgeAModel, but with a long badge, several nullable types and a
 * userFields list holding one nested UserFieldModel. The constructors set every value and the
 * properties are read-only, so each instance matches every other. System.Collections.Generic
 * supplies List.
 */
using System.Collections.Generic;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class BadgeBModel
    {
        public BadgeBModel()
        {
            personID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            badge = 123;
            facility = 0;
            pin = 1;
            enabled = true;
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
            // Each instance builds a new list holding one new UserFieldModel, so instances never
            // share a list object. The property has no setter, but items can still be added to the
            // list itself.
            userFields = new List<UserFieldModel>() { new UserFieldModel() };
        }
        public string personID { get; }
        /// <summary>
        /// badge is long here and in UserFieldModel, while BadgeAModel uses int for the same
        /// member.
        /// </summary>
        public long badge { get; }
        public int facility { get; }
        public int? pin { get; }
        public bool? enabled { get; }
        public string actvDate { get; }
        public string exprDate { get; }
        public bool? vehicleTag { get; }
        public int? apbArea { get; }
        public int? apbSet { get; }
        public int badgeType { get; }
        public string lastName { get; }
        public string frstName { get; }
        public string middleName { get; }
        public int companyID { get; }
        public string companyName { get; }
        public string departmentName { get; }
        public List<UserFieldModel> userFields { get; }


        /// <summary>
        /// Nested user field value attached to a badge. Its badge and facility happen to equal the
        /// outer defaults, but nothing in the code links them, so changing one side does not update
        /// the other.
        /// </summary>
        public class UserFieldModel
        {
            public UserFieldModel()
            {
                personID = "00000000-0000-0000-0000-000000000000";
                badge = 123;
                facility = 0;
                userFieldID = 1;
                userFieldValue = "Value1";
                lastUpdated = "0001-01-01T00:00:00";
                caObjectID = "00000000-0000-0000-0000-000000000000";
                lastOperator = null;
                lastWorkStation = null;
            }
            public string personID { get; }
            public long badge { get; }
            public int facility { get; }
            public int userFieldID { get; }
            public string userFieldValue { get; }
            public string lastUpdated { get; }
            public string caObjectID { get; }
            public string lastOperator { get; }
            public string lastWorkStation { get; }
        }
    }
}
