/*
 * Gives one elevator floor's key, label and object id plus ElevFacilityId, which holds the same
 * number as the ValueMember in ElevatorFacilities.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ElevatorFloorModel
    {
        public ElevatorFloorModel()
        {
            ValueMember = 1;
            DisplayMember = "ElevatorFloor1";
            ElevFacilityId = 1;
            caObjectID = "87e1cc51-449f-445d-a9fd-34189963a240";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
        public int ElevFacilityId { get; }
        public string caObjectID { get; }
    }
}
