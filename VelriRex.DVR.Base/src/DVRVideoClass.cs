/*
 * Holds process-wide static selection state with no logic; unset values default to null strings
 * and a DVRVendor of 0, which matches no DVRTYPES member.
 */
using System;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;


namespace VelriRex.DVR.Base
{
   public static class DVRVideoClass
    {
        public static DVRTYPES DVRVendor
        {
            get;
            set;
        }
        public static String OperatorID
        {
            get;
            set;
        }

        public static String RoleID
        {
            get;
            set;
        }


        public static string _SelectedDVRID
        {
            get;
            set;
        }
    }
}
