using System;
using System.Data;

namespace VelriRex.API
{
    /// <summary>
    /// A change of device status found by the API's status polling: which kind of device, its
    /// status table as read now, and when.
    /// </summary>
    public class ZenmezoMessage
    {
        public ZenmezoMessage(string messageType, DataTable status, DateTime time)
        {
            MessageType = messageType;
            Status = status;
            Time = time;
        }

        public string MessageType { get; private set; }

        public DataTable Status { get; private set; }

        public DateTime Time { get; private set; }
    }
}
