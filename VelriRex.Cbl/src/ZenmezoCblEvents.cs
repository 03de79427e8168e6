/*
 * Declares two void delegate types, one for handlers taking an Int32 and one for handlers taking
 * an ApbBroadcast.
 */
using System;
using VelriRex.KnownObjects;

namespace VelriRex.Cbl
{
    #region EventHandler
    public delegate void ZenmezoCallBackChainEventHandler(Int32 pZENMEZONo);
    public delegate void ZenmezoApbBroadcastChainEventHandler(ApbBroadcast pApbBroadcast);
    #endregion
}
