using System;
using System.Timers;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceConnection
{
    //simple interface for Handling connections to panels.
    //Supports only byte styled communications.
    public interface IDeviceConnection
    {
        //Status flags

        //Is the channel open
        //If we are connected to a device, is the device still responding
        bool IsConnected { get; set; }

        //Opens the media connection.
        //Returns true upon success, false if failed
        bool OpenConnection();
        /// <summary>
        /// When closeifconnected is true an existing connection is expected to be closed before
        /// reopening.
        /// </summary>
        bool OpenConnection(Boolean closeifconnected);

        //Closes the connection
        void CloseConnection();

        //Read ahead
        //Should return the number of bytes available to be read from the device
        //This should not block
        bool IsDataAvailable { get; }
        /// <summary>
        /// Reports the count of buffered bytes; IsDataAvailable is its boolean form and neither
        /// should block.
        /// </summary>
        int BytesAvailable { get; }

        //Read byte
        byte PeekByte();

        //Read the data from the read buffer
        byte ReadByte();

        //write the data to the xmit buffer
        //this should Not block
        void WriteByte(byte data);

        //Read the data from the media
        //This will block until there is byte(s) available to read 
        //No timeouts are supplied
        byte RawReadByte();

        //Write the data to the media
        //this will block until the byte is written,
        //for more then 1500 ms
        void RawWriteByte(byte data);

        //Read up to count bytes in to offset in the buffer
        //returns how many bytes read
        int Read(byte[] buffer, int offset, int count);
        /// <summary>
        /// Reads into the whole buffer from offset zero and returns the number of bytes actually
        /// read.
        /// </summary>
        int Read(byte[] buffer);

        //Write up to count bytes into offset in the buffer
        void Write(byte[] buffer, int offset, int count);
        /// <summary>
        /// Writes the whole buffer from offset zero.
        /// </summary>
        void Write(byte[] buffer);

        //Connection identifier
        Guid ConnectionId { get; set; }
        string ConnectionName { get; set; }
        /// <summary>
        /// Tells whether traffic on this channel is encrypted.
        /// </summary>
        bool Encrypted { get; set; }

        //Data Available
        event EventHandler DataAvailable;
    }
}
