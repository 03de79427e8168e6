/*
 * Defines a screen entry and a role privilege with fixed get-only values; the privilege's ScreenID
 * 1 matches the screen's ScreenID, and its RoleID is a separate string literal.
 */
using System.Web;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class Screen
    {
        public Screen()
        {
            ScreenID = 1;
            ScreenName = "Panels";
        }

        public int ScreenID { get; }
        public string ScreenName { get; }
    }

    public class RolePrivilege
    {
        public RolePrivilege()
        {
           RoleID = "161545db-7f80-4b1c-bb85-72900372fcdc";
            ScreenID = 1;
            ScreenObjectID = 0;
            // ScreenObjectID is 0 and SecurityLevel is 3 on every instance.
            SecurityLevel = 3;
        }
        public string RoleID { get; }
        public int ScreenID { get; }
        public int ScreenObjectID { get; }
        public int SecurityLevel { get; }
        
    }
}
