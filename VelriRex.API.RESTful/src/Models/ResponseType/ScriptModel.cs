/*
 * Holds a script's int id, its name and its last edit time as strings, all fixed in the
 * constructor and read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ScriptModel
    {

        public ScriptModel()
        {
            scriptID =1;
            scriptName = "Generated - 1/22/2022 3:15:35 PM";
            Last_Edit = "2022-01-22T09:15:35.917";
        }
        public int scriptID { get; }
        public string scriptName { get; }
        public string Last_Edit { get; }
    }
}
