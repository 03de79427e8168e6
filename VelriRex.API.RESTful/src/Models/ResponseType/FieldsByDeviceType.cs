/*
 * Maps a field name to one string key and display label, all three strings fixed by the
 * constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class FieldsByDeviceType
    {
        public FieldsByDeviceType()
        {
            Fieldname = "InpTz";
            ValueMember = "0";
            DisplayMember = "Enable Schedule";
        }
        public string Fieldname { get; }
        public string ValueMember { get; }
        public string DisplayMember { get; }
    }
}
