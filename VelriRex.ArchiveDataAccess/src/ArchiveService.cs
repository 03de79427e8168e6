/*
 * Declares one delegate type: a callback that takes a single DateTime and returns nothing.
 */
using System;
using System.Data.SqlClient;
using System.Timers;
using System.Data.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using VelriRex.InfoLogger;

namespace VelriRex.ArchiveDataAccess
{
    public delegate void TimeReachedEventHandler( DateTime Time);
}
