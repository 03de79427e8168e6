/*
 * Gives one device's integer key and label together with a pnlref number, all fixed at
 * construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class DeviceModel
    {
        public DeviceModel()
        {
            pnlref = 2;
            ValueMember = 1;
            DisplayMember = "Input1";
        }
        public int pnlref { get; }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
