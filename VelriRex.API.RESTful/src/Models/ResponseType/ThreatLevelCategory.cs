/*
 * Holds one threat level category: its number, a description, the last update text and two
 * GUID-shaped string ids, caObjectId and LastOperator. All values are fixed in the constructor and
 * read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ThreatLevelCategory
    {
        public ThreatLevelCategory()
        {
            CatNumber = 1;
            Description = "Category 1";
            LastUpdated = "2021-11-03T07:09:06.013";
            caObjectId = "10264bb5-e66f-465a-8b76-a8a2d26665de";
            LastOperator = "1eeb696c-0e28-4702-8598-c379c95b45e1";
        }
        public int CatNumber { get; }
        public string Description { get; }
        public string LastUpdated { get; }
        public string caObjectId { get; }
        public string LastOperator { get; }
    }
}
