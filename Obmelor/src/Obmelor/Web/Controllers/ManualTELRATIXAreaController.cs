using System;

namespace Obmelor.Web.Controllers
{
    public class ManualTELRATIXAreaController
    {
        /// <summary>
        /// Forwards an arm or disarm of the alarm panel's areas (a bit mask) to the client data
        /// handler and returns its result string.
        /// </summary>
        public static String TelratixArmDisarm(int pPnlNo, int pAreaNo, bool pArm, string DName)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.TelratixArmDisarm(pPnlNo, pAreaNo, pArm, DName);
        }
    }
}
