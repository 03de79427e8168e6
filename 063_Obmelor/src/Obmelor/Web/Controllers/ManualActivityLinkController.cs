/*
 * Forwards a manual activity-link command, with panel, link, undo and name, to the client data
 * handler and returns its string result.
 */
using System;

using VelriRex.KnownObjects;

namespace Obmelor.Web.Controllers
{
    public class ManualActivityLinkController
    {
        public static String ManualActivityLinkControl(int pPnlNo, int pLinkNo, int undo, string name)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.ManualActivityLinkControl(pPnlNo, pLinkNo,undo, name);
        }
    }
}
