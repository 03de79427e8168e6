/*
 * Holds a shunt group's name, numeric id, object id string and last edit time, all set once by the
 * constructor and read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ShuntGroups
    {
        public ShuntGroups()
        {
            ShuntName = "Shun Group1";
            ShuntID =1;
            caObjectId = "e2ec1fdb-77ea-41e5-ba18-1b3e92423675";
            Last_Edit = "2022-01-27T10:25:25.967";
        }
        public string ShuntName { get; }
        public int ShuntID { get; }
        public string caObjectId { get; }
        public string Last_Edit { get; }
    }
}
