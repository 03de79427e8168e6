/*
 * Pairs an int display member with an int value member, both fixed at 1 and read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class TimeBlockIndexByTimeSchedule
    {

        public TimeBlockIndexByTimeSchedule()
        {
            DisplayMember = 1;
            ValueMember = 1;
        }
        public int DisplayMember { get; }
        public int ValueMember { get; }
    }
}
