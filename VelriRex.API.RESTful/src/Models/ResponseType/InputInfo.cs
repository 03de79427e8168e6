/*
 * Describes one input device through fixed get-only values set in the constructor; PnlRef 2, InpNo
 * 1 and Device_Name "Input1" are the values InputsLookup in InputLookupModel.cs uses, so the two
 * read as the same input.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class InputInfo
    {
        public InputInfo() 
        {
            caObjectID = "9fd03160-2927-4e89-be22-a42e1d53af16";
            PnlRef = 2;
            InpNo = 1;
            // The literal "2- 1" shows PnlRef 2 and InpNo 1 joined by a dash, but nothing computes
            // it, so changing either number leaves it stale.
            Input = "2- 1";
            Device_Name = "Input1";
            Enabled = true;
            NormOpen = false;
            Supervised = false;
            No_Xact = false;
            Console_Relay = false;
            Enable_Tz = 0;
            Delay = 0;
            Dialup = false;
            Last_Edit = "2022-01-28T07:33:42.763";
        }

        public string caObjectID { get; }
        public int PnlRef { get; }
        public int InpNo { get; }
        public string Input { get; }
        public string Device_Name { get; }
        public bool Enabled { get; }
        public bool NormOpen { get; }
        public bool Supervised { get; }
        public bool No_Xact { get; }
        public bool Console_Relay { get; }
        public int Enable_Tz { get; }
        public int Delay { get; }
        public bool Dialup { get; }
        public string Last_Edit { get; }
    }
}
