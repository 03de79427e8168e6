/*
 * Gives one elevator server's integer key, label and object id, all set by the constructor and
 * read-only afterwards.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ElevatorServerModel
    {
        public ElevatorServerModel()
        {
            ValueMember = 1;
            DisplayMember = "Server1";
            caObjectID = "1a3c15bf-b2d2-480a-8df4-64a532a2c2ce";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
        public string caObjectID { get; }
    }
}
