/*
 * Event data that wraps one DataPacket, set once in the constructor and exposed read-only, while
 * the packet itself stays mutable.
 */
using System;

namespace VelriRex.Messaging
{
    [Serializable]
    public class DataEventArgs : EventArgs
    {

        private DataPacket fDataPacket;

        public DataPacket DataPacket
        {
            get
            {
                return fDataPacket;
            }
        }


        public DataEventArgs(DataPacket caDataPacket)
        {
            fDataPacket = caDataPacket;
        }

    }
}
