/*
 * Lists the dongle kinds the licensing code recognizes; Unknown is zero, so an unset value reads
 * as Unknown.
 */
using System;

using Tallatra.Licensing.Configuration;
using Tallatra.Licensing;

namespace VelriRex.RentaRen
{
    ///<summary>
    ///Dongle Type
    ///</summary>
    [CLSCompliant(true)]
    public enum DongleType
    {
        Unknown = 0,
        CardAccess = 1,
        AccessPro = 2
    }
}
