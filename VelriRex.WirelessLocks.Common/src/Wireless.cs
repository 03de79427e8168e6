using System;

namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Common class for Wireless. Used for storing/retrieving discrete data.
    /// </summary>
    public class Wireless
    {
        /// <summary>
        /// Used to store/retrieve Id from Wireless table
        /// </summary>
        public int SrvId;

        /// <summary>
        /// Used to store/retrieve Record Type for the record from Wireless table
        /// </summary>
        public short Record;

        /// <summary>
        /// Used to store/retrieve Value1 from Wireless table
        /// </summary>
        public int Val1;

        /// <summary>
        /// Used to store/retrieve Value2 from Wireless table
        /// </summary>
        public int Val2;

        /// <summary>
        /// Used to store/retrieve Value3 from Wireless table
        /// </summary>
        public int Val3;

        /// <summary>
        /// Used to store/retrieve Value4 from Wireless table
        /// </summary>
        public int Val4;

        /// <summary>
        /// Used to store/retrieve Value5 from Wireless table
        /// </summary>
        public int Val5;

        /// <summary>
        /// Used to store/retrieve TimStamp from Wireless table
        /// </summary>
        public DateTime TimStamp;


        /// <summary>
        /// Used to store/retrieve ExecUTCTime from Wireless table
        /// </summary>
        public int UTCExecTime;

        /// <summary>
        /// Used to store/retrieve CLuster from Wireless table
        /// </summary>
        public int Cluster;

    }
}
