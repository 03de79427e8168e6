/*
 * Holds one threat level: its number, description, active flag, lockout area and last edit text.
 * All values are fixed in the constructor and read-only, and Active is false.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ThreatLevelModel
    {


        public ThreatLevelModel()
        {
            Level = 2;
            Description = "Threat Level 2";
            Active = false;
            LockoutArea = 1;
            Last_Edit = "2022-01-27T06:23:48.44";
        }
        public int Level { get; }
        public string Description { get; }
        public bool Active { get; }
        public int LockoutArea { get; }
        public string Last_Edit { get; }
    }
}
