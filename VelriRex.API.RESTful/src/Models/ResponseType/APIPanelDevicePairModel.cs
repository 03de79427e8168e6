/*
 * Pairs a panel number with a device number; the constructor sets both to zero.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class APIPanelDevicePairModel
    {
        public APIPanelDevicePairModel()
        {
            PanelNo = 0;
            DeviceNo = 0;
        }
        public int PanelNo { get; }
        public int DeviceNo { get; }
    }
}
