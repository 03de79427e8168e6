/*
 * Pairs an integer key and device label with an object id, all fixed at construction; the id uses
 * the lower-case caobjectid spelling.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class DeviceType
    {
        public DeviceType()
        {
            ValueMember = 1;
            DisplayMember = "Reader1";
            caobjectid = "529a3e85-c32c-49b3-8484-fe5995204aa3";

        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
        public string caobjectid { get; }
    }
}
