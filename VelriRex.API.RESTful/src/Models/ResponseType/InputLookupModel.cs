/*
 * Defines two lookup pairs with fixed values; InputsLookup's ValueMember 1, DisplayMember "Input1"
 * and PnlRef 2 match InputInfo's InpNo, Device_Name and PnlRef.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class InputsLookup
    {
        public InputsLookup()
        {
            ValueMember = 1;
            DisplayMember = "Input1";
            PnlRef = 2;
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
        public int PnlRef { get;  }
    }

    /// <summary>
    /// Only the one pair, 1 and "Enable", is set; no other choices are defined here.
    /// </summary>
    public class InputControl
    {
        public InputControl() 
        {
            ValueMember = 1;
            DisplayMember = "Enable";
        }
        public int ValueMember {get; }
        public string DisplayMember { get; }
    }
}
