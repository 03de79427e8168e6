using System;

namespace VelriRex.Messaging
{
    /// <summary>
    /// ServerLoader finds implementations of this interface by its name, so renaming it breaks
    /// loading.
    /// </summary>
    public interface DortelorMessageServer
    {
        /// <summary>
        /// Broadcast Event Alert based on object type (alert, other)
        /// </summary>
        /// <param name="Data">packet containing alert or data info to broadcast</param>
        /// <returns>True/False</returns>
        bool BroadcastAlert(DataPacket Data);

        /// <summary>
        /// DataReceived brings incoming packets; LostRemoteConnection fires when the remote link
        /// drops.
        /// </summary>
        event DataReceive DataReceived;

        event DataReceive LostRemoteConnection;

        bool Active { get; set; }

        String RemoteServerType { get; }

        String RemoteServerIp { get; }

        //represents server name
        String RemoteServerName { get; }

        System.Collections.ArrayList GetCMSList();

        String LostConnectionFailover();
        String LoadComServerCMS(System.Collections.ArrayList pComServerIPList);

        bool PingServers();

    }
}
