/*
 * Defines one user field: id, tab id, name, type, length, update time, object id, last operator
 * and workstation, all fixed at construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class UserFieldDef
    {
        public UserFieldDef()
        {
            UserFieldID = 1;
            UserFieldTabId = 1;
            UserFieldName = "Field1";
            // UserFieldType is a string holding a digit, not an int, so code comparing it must
            // compare text.
            UserFieldType = "0";
            UserFieldLength = 32;
            LastUpdated = "2022-01-20T14:43:43.847";
            caObjectID = "ac1ecae6-67cd-4182-89f9-6778210d82f9";
            LastOperator = "1eeb696c-0e28-4702-8598-c379c95b45e1";
            LastWorkStation = "";
        }
        /// <summary>
        /// UserFieldDef ID
        /// </summary>
        public int UserFieldID { get; }
        /// <summary>
        /// UserFieldTab Id
        /// </summary>
        public int UserFieldTabId { get; }
        /// <summary>
        /// UserField Name
        /// </summary>
        public string UserFieldName { get; }
        /// <summary>
        /// UserField type
        /// </summary>
        public string UserFieldType { get; }
        public int UserFieldLength { get; }
        public string LastUpdated { get; }
        public string caObjectID { get; }
        /// <summary>
        /// LastOperator holds a GUID-shaped string rather than a name, and LastWorkStation is
        /// assigned an empty string.
        /// </summary>
        public string LastOperator { get; }
        public string LastWorkStation { get; }
    }
}
