/*
 * Gives one elevator facility's integer key, label and object id, all set by the constructor and
 * read-only afterwards.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ElevatorFacilities
    {
        public ElevatorFacilities()
        {
            ValueMember = 1;
            DisplayMember = "Facility1";
            caObjectID = "dd06ee0b-13d6-4e5a-8731-0dc6dc7b7e23";
        }

        public int ValueMember { get; }
        public string DisplayMember { get; }
        public string caObjectID { get; }
    }
}
