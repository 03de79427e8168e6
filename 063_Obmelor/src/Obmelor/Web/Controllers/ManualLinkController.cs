/*
 * Forwards a manual link command, with panel, link, control type and name, to the client data
 * handler and returns its string.
 */
using System;

using VelriRex.KnownObjects;

namespace Obmelor.Web.Controllers
{
    public class ManualLinkController
    {
        public static String ManualLinkControl(int pPnlNo, int pLinkNo, ManualLinkControlType pManualLinkControlType, string DName)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.ManualLinkControl(pPnlNo, pLinkNo, pManualLinkControlType, DName);
        }
    }
}
