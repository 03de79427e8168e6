/*
 * Returns a fixed status string in result, set by the constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class EnabledLogsModel
    {
        public EnabledLogsModel()
        {
            result = "done";
        }
        public string result { get; }
    }
}
