/*
 * Pairs a display string and a value string, both set to the same text and read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class WorkstationLookup
    {
        public WorkstationLookup()
        {
            DisplayMember = "Workstation 1";
            ValueMember = "Workstation 1";
        }
        public string DisplayMember { get; }
        public string ValueMember { get; }
    }
}
