using System;

using VelriRex.KnownObjects;

namespace Obmelor.Web.Controllers
{
    public class ManualRelayController
    {
        /// <summary>
        /// Forwards a manual relay command, including its energize time, to the client data handler
        /// and returns its result string.
        /// </summary>
        public static String ManualRelayControl(int pPnlNo, int pRelNo, ManualRelayControlType pManualRelayControlType, int pEnergizeTime, string DName)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.ManualRelayControl(pPnlNo, pRelNo, pManualRelayControlType, pEnergizeTime, DName);
        }
    }
}
