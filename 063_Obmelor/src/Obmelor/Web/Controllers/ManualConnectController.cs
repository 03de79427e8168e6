/*
 * Thin controller for manual modem connections: it lists nodes through the base class's
 * "nodeslookup" result set and passes dial and hang-up requests for a node and modem number
 * straight to ClientData, returning ClientData's string result.
 */
using System.Data;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace Obmelor.Web.Controllers
{
    public class ManualConnectController : BaseController
    {
        public ManualConnectController()
        {
        }

        public DataSet NodesLookup()
        {
            return GetResultSet("nodeslookup");
        }

        public string DialModem(int pNodeId, bool pHold, int pModem)
        {
            return ClientData.DialModem(pNodeId, pHold, pModem);
        }

        public string HangUpModem(int pNodeId, int pModem)
        {
            return ClientData.HangUpModem(pNodeId, pModem);
        }
    }
}
