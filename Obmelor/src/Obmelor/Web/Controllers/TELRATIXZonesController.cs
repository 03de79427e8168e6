using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace Obmelor.Web.Controllers
{
    /// <summary>Controller for the TELRATIX zone pages: the "TelratixZone" screen, keyed by alarm panel and ZoneNumber.</summary>
    public class TELRATIXZonesController : TELRATIXDeviceController
    {
        public TELRATIXZonesController() : base("TelratixZone", "ZoneNumber")
        {
        }

        public override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_TelratixZoneScreen"); }
        }

        public override string GetDataItemName
        {
            get { return "napcozonegrid"; }
        }

        protected override BusinessLayerClass AddNew(ref string pErrString)
        {
            return ClientData.AddNewTelratixZone(ref pErrString, DelayedLookups);
        }
    }
}
