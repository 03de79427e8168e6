/*
 * Describes one category counter with its number, description, control value and panel, all fixed
 * at construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class CategoryCounter
    {
        public CategoryCounter()
        {
            CatNo = 1;
            Description = "Category 1";
            Control = 0;
            PnlNo = 1;
            // ProgNo is explicitly null, unlike the other properties.
            ProgNo = null;
            // pnlNo1 and PnlNo are distinct properties that happen to hold the same value.
            pnlNo1 = 1;
            caObjectID = "758e6e84-5f5c-46ba-beeb-dfc2f79558da";
        }
        public int CatNo { get; }
        public string Description { get; }
        public int Control { get; }
        public int PnlNo { get; }
        public string ProgNo { get; }
        public int pnlNo1 { get; }
        public string caObjectID { get; }
    }
}
