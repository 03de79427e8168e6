/*
 * Contract whose BroadcastMblStatus takes an MblBroadcast and returns an untyped Object.
 */
using System;

namespace VelriRex.KnownObjects
{
    public interface IMblClient
    {
        Object BroadcastMblStatus(MblBroadcast pMblBroadcast);
    }
}
