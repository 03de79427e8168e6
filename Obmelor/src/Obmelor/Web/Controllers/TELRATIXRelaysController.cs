using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace Obmelor.Web.Controllers
{
    /// <summary>Controller for the TELRATIX relay pages: the "TelratixRelay" screen, keyed by alarm panel and RelayNumber.</summary>
    public class TELRATIXRelaysController : TELRATIXDeviceController
    {
        public TELRATIXRelaysController() : base("TelratixRelay", "RelayNumber")
        {
        }

        public override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_TelratixRelayScreen"); }
        }

        public override string GetDataItemName
        {
            get { return "napcorelaygrid"; }
        }

        protected override BusinessLayerClass AddNew(ref string pErrString)
        {
            return ClientData.AddNewTelratixRelay(ref pErrString, DelayedLookups);
        }
    }
}
