/*
 * Describes one badge holder's full record: identity, badge and facility numbers, card flags,
 * activation window, APB settings, company, department, sixteen AG slots and a panel list. Every
 * property is get-only, so the constructor is the only place values are set, and changing what the
 * model returns means editing the constructor. It carries License and PanelsNo, which
 * BadgeInfoWithBadgeImage does not have; that class carries BadgeImage instead.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class BadgeInfoFilterModel
    {
        public BadgeInfoFilterModel()
        {
            Facility = 0;
            Badge = 123;
            FrstName = "First";
            LastName = "Last";
            MiddleName = "Middle";
            Gender = "0";
            Enabled = false;
            Track = true;
            Pin = 1;
            // PIVI is kept as a string of digit characters, so leading zeros survive; nothing in
            // this class parses it into a number.
            PIVI = "00010001000123110000000001100011";
            Issue = 1;
            Resident = true;
            InitLoad = true;
            Shunt = false;
            DurUse = false;
            Escort = true;
            AccessTime = 0;
            // Activation and expiry times are strings, not DateTime values, and carry no offset,
            // so any parsing or comparison is left to whoever reads the model.
            ActvDate = "2021-12-31T18:00:00";
            ExprDate = "2022-01-27T18:00:00";
            UseCount = 0;
            FirstInControl = false;
            APBArea = 1;
            APBSet = 0;
            HolidayCalendar = 0;
            MApbExempt = false;
            PersonID = "b2d4a63a-9945-4d71-a8aa-0fa0bfb0bc88";
            CompanyNo = 0;
            CompanyName = "Company1";
            DepartmentNo = 0;
            DepartmentName = "Department1";
            License = "ABC123";
            caObjectID = "4c3b181c-5803-4d6b-a076-4c984a800f16";
            // AG1 through AG16 are strings even though each holds a digit, so consumers receive
            // text, not numbers.
            AG1 = "1";
            AG2 = "2";
            AG3 = "0";
            AG4 = "0";
            AG5 = "0";
            AG6 = "0";
            AG7 = "0";
            AG8 = "0";
            AG9 = "0";
            AG10 = "0";
            AG11 = "0";
            AG12 = "0";
            AG13 = "0";
            AG14 = "0";
            AG15 = "0";
            AG16 = "0";
            // PanelsNo is a single string that looks like a list; it is not an array, so a client
            // must parse it to get the panel numbers.
            PanelsNo = "[1,2]";

        }
        public int Facility { get; }
        public int Badge { get; }
        public string FrstName { get; }
        public string LastName { get; }
        public string MiddleName { get; }
        public string Gender { get; }
        public bool Enabled { get; }
        public bool Track { get; }
        public int Pin { get; }
        public string PIVI { get; }
        public int Issue { get; }
        public bool Resident { get; }
        public bool InitLoad { get; }
        public bool Shunt { get; }
        public string caObjectID { get; }
        public bool DurUse { get; }
        public bool Escort { get; }
        public int AccessTime { get; }
        public string ActvDate { get; }
        public string ExprDate { get; }
        public int UseCount { get; }
        public bool FirstInControl { get; }
        public int APBArea { get; }
        public int APBSet { get; }
        public int HolidayCalendar { get; }
        public bool MApbExempt { get; }
        public string PersonID { get; }
        public int CompanyNo { get; }
        public string CompanyName { get; }
        public int DepartmentNo { get; }
        public string DepartmentName { get; }
        public string License { get; }
        public string AG1 { get; }
        public string AG2 { get; }
        public string AG3 { get; }
        public string AG4 { get; }
        public string AG5 { get; }
        public string AG6 { get; }
        public string AG7 { get; }
        public string AG8 { get; }
        public string AG9 { get; }
        public string AG10 { get; }
        public string AG11 { get; }
        public string AG12 { get; }
        public string AG13 { get; }
        public string AG14 { get; }
        public string AG15 { get; }
        public string AG16 { get; }
        public string PanelsNo { get; }

    }
}
