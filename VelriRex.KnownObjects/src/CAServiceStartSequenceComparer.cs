/*
 * Two comparers order ServiceController instances for sorting, one for starting services and one
 * for stopping them. Each looks up both services' DisplayName in its own fixed array and compares
 * the two array positions, so a list sorted with it follows the array order. Array.IndexOf matches
 * names exactly and returns -1 for a name not in the array, so unlisted services sort ahead of
 * every listed one and compare equal to each other.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;

namespace VelriRex.KnownObjects
{
    public class CAServiceStartSequenceComparer : IComparer<System.ServiceProcess.ServiceController>
    {
        /// <summary>
        /// Public and mutable, so a caller can replace or edit the order; a name's position in the
        /// array is its sort rank, index 0 first.
        /// </summary>
        public string[] startSequence = new string[]{"CardAccess Main Business Layer", "CardAccess Main Messaging Service","CardAccess Messaging Service","CardAccess Hardware Communication Service","CardAccess DataPump Service","CardAccess Event Action Processor","CardAccess Auto Archive Service","CardAccess Telratix Integration Service","CardAccess Schedule Change Service","CardAccess Scripting Service","CardAccess DVR Video Service","CardAccess Wireless Lock Service"};

        #region IComparer<ServiceController> Members

        public int Compare(ServiceController x, ServiceController y)
        {
            int xLoc = Array.IndexOf(startSequence, x.DisplayName);
            int yLoc = Array.IndexOf(startSequence, y.DisplayName);

            if (xLoc > yLoc) return 1;
            if (xLoc < yLoc) return -1;
            return 0;
        }

        #endregion
    }

    public class CAServiceStopSequenceComparer : IComparer<System.ServiceProcess.ServiceController>
    {
        /// <summary>
        /// The stop order is a separate list rather than the start list reversed, so editing one
        /// array leaves the other unchanged.
        /// </summary>
        public string[] stopSequence = new string[]{"CardAccess Event Action Processor","CardAccess Auto Archive Service","CardAccess Telratix Integration Service","CardAccess Schedule Change Service","CardAccess Scripting Service","CardAccess DVR Video Service","CardAccess DataPump Service","CardAccess Hardware Communication Service","CardAccess Wireless Lock Service","CardAccess Messaging Service","CardAccess Main Messaging Service","CardAccess Main Business Layer"};

        #region IComparer<ServiceController> Members

        public int Compare(ServiceController x, ServiceController y)
        {
            int xLoc = Array.IndexOf(stopSequence, x.DisplayName);
            int yLoc = Array.IndexOf(stopSequence, y.DisplayName);

            if (xLoc > yLoc) return 1;
            if (xLoc < yLoc) return -1;
            return 0;
        }

        #endregion
    }
}
