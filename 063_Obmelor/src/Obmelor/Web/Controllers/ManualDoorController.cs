/*
 * Forwards a manual door command to the client data handler and returns its string result
 * unchanged. The command carries panel, reader, command code, energize time, door and reader
 * control types, and name.
 */
using System;

using VelriRex.KnownObjects;

namespace Obmelor.Web.Controllers
{
    public class ManualDoorController
    {
        public static String ManualDoorControl(int pPnlNo, int pRdrNo, int pManualDoorControlCommand, int pEnergizeTime, ManualDoorControlType pManualDoorControlType, ManualReaderControlType pManualReaderControlType, string DName)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.ManualDoorControl(pPnlNo, pRdrNo, pManualDoorControlCommand, pEnergizeTime, pManualDoorControlType, pManualReaderControlType, DName);
        }
    }
}
