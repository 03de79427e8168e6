/*
 * Declares the DataReceive callback signature and a channel contract where subscribers register a
 * callback under a Guid, send packets, probe servers and unregister by Guid.
 */
using System;

namespace VelriRex.Messaging
{
    public delegate void DataReceive(object sender, DataEventArgs e);

    public interface DortelorDistComm
    {

        void RegisterSubscriber(string SubcriberName, Guid SubscriberId, DataReceive EventPointer);

        bool SendDataToServer(Guid Indentifier, DataPacket DataPacket);

        String LostConnectionFailover();

        String LoadComServerCMS(System.Collections.ArrayList pComServerIPList);

        bool PingServers();

        bool IsChannelAlive();

        void UnregisterSubscriber(Guid SubscriberId);
    }
}
