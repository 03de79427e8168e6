namespace VelriRex.Reports.LargeDataHelper
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class ChunkWiseTransferHelper
    {
        #region Constructor
        /// <summary>
        /// Buffers and packet counters are held in static dictionaries keyed by the session ID, so
        /// every instance built with the same ID shares them.
        /// </summary>
        public ChunkWiseTransferHelper(System.Guid sessionID)
        {
            _sessionID = sessionID;
        }
        #endregion

        #region Members
        // Custom size of transport layer
        // preferrably this should be the size of max data sent by the physical layer
        // for example Serial communication is ~ 10 bytes
        // ETHERNET communication is 1024*1024 bytes ~ Throughput
        const long packetsize = 73984052L; // ~ 70 MB ~ Transport Layer
        #endregion

        #region DataMember
        // Collection of Varibales, The Engine will set these in the reciever end
        // Although it could be used on the reciever end Don't
        public byte[] Data
        {
            get
            {
                // This throws KeyNotFoundException until Data has been set for this session, and
                // again after the last packet has removed it.
                lock (dataCollection)
                {
                    return dataCollection[_sessionID];
                }
            }
            set
            {
                lock (dataCollection)
                {
                    dataCollection[_sessionID] = value;
                    _numberOFPacket = 0;
                }
            }
        }

        public Guid SessionID
        {
            get
            {
                return _sessionID;
            }
            set
            {
                _sessionID = value;
            }
        }

        public long NumberOFPacket
        {
            get
            {
                lock (dataCollection)
                {
                    if (dataCollection[_sessionID] != null)
                        if (_numberOFPacket == 0)
                        {
                            // A part packet counts as one. For example, 150,000,000 bytes give 3
                            // packets: 2 whole ones (147,968,104 bytes) and the remaining 2,031,896
                            // bytes in the packet whose number equals this count. The result is
                            // cached only when it is non-zero, so empty data is recounted on every
                            // call.
                            _numberOFPacket = (dataCollection[_sessionID].Length + packetsize - 1) / packetsize;

                        }
                    return _numberOFPacket;
                }
            }
        }

        public int NextPacketNumber
        {
            get
            {
                lock (dataCollection)
                {
                    if (NextPacketNumberCollection != null)
                        return NextPacketNumberCollection[_sessionID];
                    else
                        return 0;
                }

            }
            set
            {
                // The indexer adds the session's counter the first time and overwrites it
                // afterwards.
                lock (dataCollection)
                {
                    if (NextPacketNumberCollection != null)
                        NextPacketNumberCollection[_sessionID] = value;
                }

            }
        }

        // Collection of Varibales, The Engine will set these in the sender end
        // Because we don't have a min size of final packet
        // We signify the last packet differently
        public Byte[] Nextpacket
        {
            get
            {

                // Create a bytearray of predefined length this is important for marshalling
                byte[] packet = new byte[packetsize];
                lock (dataCollection)
                {
                if (dataCollection[_sessionID] != null)
                {
                    // The source offset is (NextPacketNumber - 1) * packetsize, so the counter is
                    // treated as 1-based when slicing.
                    if (NextPacketNumber != NumberOFPacket)
                    {
                        // Copy the data into the packet buffer to ensure that the data length is the full defined intergral length
                        System.Array.Copy(dataCollection[_sessionID], ((NextPacketNumber - 1)) * packetsize, packet, 0, packetsize);
                    }
                    else
                    {
                        // We just copy the remaining data if any
                        long RemainingDataLength = dataCollection[_sessionID].Length - (NextPacketNumber - 1) * packetsize;

                        // Every packet is still packetsize long. Bytes past RemainingDataLength
                        // stay zero.
                        System.Array.Copy(dataCollection[_sessionID], ((NextPacketNumber - 1)) * packetsize, packet, 0, RemainingDataLength);
                        // We will remove the data from the collection
                        dataCollection.Remove(_sessionID);



                    }
                }
                // Increment the packet counter
                NextPacketNumber++;
                }

                return packet;
            }
        }

        #endregion

        #region Helper Members
        // Collection of Clients that is working Simultaneously
        private static Dictionary<System.Guid, byte[]> dataCollection = new Dictionary<System.Guid, byte[]>();

        // Variable that holds the number of the packets
        private static Dictionary<System.Guid, int> NextPacketNumberCollection = new System.Collections.Generic.Dictionary<System.Guid, int>();

        // Varibale to hold the session ID
        // (in the clientside This holds the Request ID. in the server side this holds the request ID as well )
        private System.Guid _sessionID;

        /// <summary>
        /// This is per instance and is reset when Data is set through this instance.
        /// </summary>
        private long _numberOFPacket = 0;

        #endregion


    }
}
