/*
 * Holds the general settings of an activity link as plain settable properties with no logic; apart
 * from Name and three flags, every value is an int code.
 */
namespace VelriRex.API
{
    public class APIActivityLinkGeneralInfo
    {
        public string Name { get; set; }

        public int Priority { get; set; }

        public int Device { get; set; }

        public int EventCode { get; set; }

        public int Category { get; set; }

        public int Schedule { get; set; }

        public bool UnDo { get; set; }

        /// <summary>
        /// UnDo and UnDoProgNo are separate properties, and nothing here ties one to the other.
        /// </summary>
        public int UnDoProgNo { get; set; }

        public bool ResponseRequire { get; set; }

        public int ManualPrivilege { get; set; }

        public bool Enabled { get; set; }

        public int EnforcedReader { get; set; }
    }
}
