using System;

namespace DorlaLia.Models
{
    /// <summary>
    /// The Operation of a PersonnelRequest, as the API's badge operation takes it: 0 adds, 1
    /// deletes, 2 updates (the person, or the badge with its new number and settings).
    /// </summary>
    public static class PersonnelOperation
    {
        public const UInt16 Create = 0;
        public const UInt16 Delete = 1;
        public const UInt16 UpdatePerson = 2;
        public const UInt16 UpdateBagde = 2;
        public const UInt16 UpdateBagdeSetDefult = 2;
    }
}
