/*
 * Describes one camera attached to a DVR server: ids, names, notification flag, schedule number,
 * priority and vendor code, all fixed by the constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class DVRCamera
    {
        public DVRCamera()
        {
            DvrCameraID = 0;
            // DvrServerID and VendorCameraID stay strings, not Guid values, so no format check is
            // applied to them here.
            DvrServerID = "5c0e188c-7813-40aa-9481-c7e2544d16b2";
            ServerName = "Milestone";
            CameraName = "Vivotek";
            EnableNotification = false;
            Tzno = 0;
            Priority = 50;
            DVRVendor = 6;
            caObjectID = "567b1cde-46bd-441d-ad68-229ae282a0f4";
            VendorCameraID = "7079788d-1a4d-4644-bc73-e86ebc9ee737";
        }
        public int DvrCameraID { get; }
        public string DvrServerID { get; }
        public string ServerName { get; }
        public string CameraName { get; }
        public bool EnableNotification { get; }
        public int Tzno { get; }
        public int Priority { get; }
        public int DVRVendor { get; }
        public string caObjectID { get; }
        public string VendorCameraID { get; }
    }
}
