/*
 * Carries a panel's numbers, name, object id and last edit time, all fixed at construction;
 * Last_Edit is a string, not a DateTime.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class CategoryCounter2
    {
        public CategoryCounter2()
        {
            pnlNo = 1;
            Panel = 1;
            PanelName = "Lock 1 [CN90_IS12-A39072A5]";
            caObjectID = "bcc82ee2-cc5b-444d-8731-9b78661aa650";
            Last_Edit = "2022-01-24T14:44:13";
        }
        public int pnlNo { get; }
        public int Panel { get; }
        public string PanelName { get; }
        public string caObjectID { get; }
        public string Last_Edit { get; }
    }
}
