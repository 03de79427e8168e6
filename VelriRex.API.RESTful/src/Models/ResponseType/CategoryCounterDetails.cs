/*
 * Holds one category counter's thresholds, description, priority and flags, all fixed by the
 * constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class CategoryCounterDetails
    {
        public CategoryCounterDetails()
        {
            PnlNo = 1;
            CatNo = 1;
            LowWater = 0;
            HiWater = 0;
            Description = "Category 1";
            EventMsg = false;
            Priority = 20;
            RespReq = false;
            // PnlNo, CatNo, Description and caObjectID repeat the values CategoryCounter sets, so
            // the two models agree on the same record only while both constructors stay in step.
            caObjectID = "758e6e84-5f5c-46ba-beeb-dfc2f79558da";
        }
        public int PnlNo { get; }
        public int CatNo { get; }
        public int LowWater { get; }
        public int HiWater { get; }
        public string Description { get; }
        public bool EventMsg { get; }
        public int Priority { get; }
        public bool RespReq { get; }
        public string caObjectID { get; }
    }
}
