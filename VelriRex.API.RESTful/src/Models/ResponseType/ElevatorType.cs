/*
 * Pairs a string key with an elevator type label, both fixed at construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ElevatorType
    {
        public ElevatorType()
        {
            ValueMember = "1";
            DisplayMember = "OTIS";
        }
        public string ValueMember { get; }
        public string DisplayMember { get; }
    }
}
