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

        /// <summary>
        /// Reads the relays that the named query lists, through the client data handler.
        /// </summary>
        public static System.Data.DataSet GetResultSet(string pQueryName, QueryParamList pParams)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet(pQueryName, pParams);
        }
    }
}
