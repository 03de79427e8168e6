using VelriRex.Zenmezo.Miscellaneous;
using System;
using System.IO.Ports;
using System.Threading;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceConnection
{
    /// <summary>
    /// Serial transport for a controller; port settings are frozen while connected and only take
    /// effect on the next OpenConnection, because they are passed to a new SerialPort there.
    /// </summary>
    public class SerialDeviceConnection : BaseDeviceConnection
    {
        /// <summary>
        /// ctor
        /// </summary>
        public SerialDeviceConnection()
        {
            // The warning flag and failure counter together keep repeated open failures from
            // flooding the log and from retrying without a pause.
            _openConnectionExceptionLogged = false;
            _openConnectionFailureCounter = new OpenConnectionFailureCounter();
        }

        // Stuff to serialize the connection...
        private int _baudRate = 9600;

        /// <summary>
        /// Gets or sets the BaudRate for the Serial Communication Channel.
        /// Can only be set if the Channel is not Connected.
        /// </summary>
        public int BaudRate
        {
            get { return _baudRate; }
            // Ignored silently while connected, so a caller that changes the rate mid-session
            // keeps the old value until after a close and reopen.
            set { if (!IsConnected) _baudRate = value; }
        }

        private string _portName = "COM1";

        /// <summary>
        /// Gets or sets the COM Port the Serial ChannelUsed is applicable for.
        /// Can only be set if the Channel is not Connected.
        /// </summary>
        public override string PortName
        {
            get { return _portName; }
            set { if (!IsConnected) _portName = value; }
        }

        /// <summary>
        /// Left at the enum default, so parity is None unless set before opening.
        /// </summary>
        private Parity _parity;

        /// <summary>
        /// Gets or sets the Parity for the Serial ChannelUsed.
        /// Can only be set if the Channel is not Connected.
        /// </summary>
        public Parity Parity
        {
            get { return _parity; }
            set { if (!IsConnected) _parity = value; }
        }

        private int _dataBits = 8;

        /// <summary>
        /// Gets or sets the DataBits for the Serial ChannelUsed.
        /// Can only be set if the Channel is not Connected.
        /// </summary>
        public int DataBits
        {
            get { return _dataBits; }
            set { if (!IsConnected) _dataBits = value; }
        }

        private StopBits _stopBits = StopBits.One;

        /// <summary>
        /// Gets or sets the StopBits used by the Serial ChannelUsed.
        /// Can only be aet if the Channel is not connected
        /// </summary>
        public StopBits StopBits
        {
            get { return _stopBits; }
            set { if (!IsConnected) _stopBits = value; }
        }

        private SerialPort _serialPort;
        private OpenConnectionFailureCounter _openConnectionFailureCounter;
        private bool _openConnectionExceptionLogged;

        /// <summary>
        ///  Opens up the Serial ChannelUsed based on the BaudRate, PortName and Parity,DataBits and StopBits properties.
        ///  Will close the Serial ChannelUsed if it was alreadt open. 	    
        /// </summary>
        /// <param name="closeifconnected"> </param>
        /// <returns>True if it succesfully connected, false otherwise.</returns>
        public override bool OpenConnection(bool closeifconnected)
        {
            // Only proceeds when the base accepts the open; an existing port object is never
            // reopened or replaced here, so a second call while open just reports IsConnected.
            if (base.OpenConnection(closeifconnected))
            {
                if (_serialPort == null)
                {
                    try
                    {
                        // ZENMEZO: In some cases Opening the connection so quickly after a failure fails immediately. We put this delay in, to give a chance for the connection to open properly.
                        if (_openConnectionFailureCounter.NeedSomeDelayDueToPreviousConnectionFailure())
                        {
                            // Blocks the calling thread for the delay the counter suggests, so a
                            // poller retrying a dead port slows down instead of spinning.
                            Thread.Sleep(_openConnectionFailureCounter.GetSuggestedDelayInMiliSeconds());
                        }

                        // CreateDevice a new Serial ChannelUsed from the built-in .NET SerialPort class 
                        _serialPort = new SerialPort(_portName, _baudRate, _parity, _dataBits, _stopBits);
                        // Attach our DataHandler
                        _serialPort.DataReceived += _serialPort_DataReceived;
                        // Open the ChannelUsed.
                        _serialPort.Open();
                        // Get the serial streams.
                        DevStream = _serialPort.BaseStream;

                        // A successful open re-arms logging and clears the failure history, so the
                        // next failure is logged once and starts with no delay.
                        _openConnectionExceptionLogged = false;
                        _openConnectionFailureCounter.ResetCounter();
                    }
                    catch (Exception ex)
                    {
                        // Something didn't work out. Need to cleanup and pass the info out.
                        _serialPort = null;
                        // Clears the stream and state so later reads see a disconnected channel
                        // rather than a half-built port.
                        DevStream = null;
                        IsConnected = false;

                        _openConnectionFailureCounter.FailedToOpenConnection();
                        // Logs only the first failure in a run of failures; later messages are
                        // dropped until an open succeeds.
                        if (!_openConnectionExceptionLogged)
                        {
                            Utils.ZenmezoWarningLogger(String.Format("Serial Device Connection: {0}", ex.Message));
                            _openConnectionExceptionLogged = true;
                        }
                    }
                }
            }

            return IsConnected;
        }

        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Raised on a SerialPort worker thread, not the thread that opened the port.
            OnDataAvailable();
        }

        public override void CloseConnection()
        {
            base.CloseConnection();

            // Nothing is closed unless both the port and its stream exist; after a failed open
            // both are null, so closing is a no-op.
            if ((_serialPort != null) && (DevStream != null))
            {
                try
                {
                    // Unhooked before closing so no data event can fire on a port that is being
                    // torn down.
                    _serialPort.DataReceived -= _serialPort_DataReceived;
                    DevStream.Close();
                    _serialPort.Close();
                }
                finally
                { // Remove references 
                    // References are dropped even if Close throws, so the next OpenConnection
                    // builds a fresh port.
                    DevStream = null;
                    _serialPort = null;
                }
            }
        }

        public override bool IsDataAvailable
        {
            // Relies on IsConnected being false whenever _serialPort is null; otherwise the
            // property read would throw.
            get { return IsConnected && (_serialPort.BytesToRead > 0); }
        }

        public override int BytesAvailable
        {
            get
            {
                try
                {
                    // Errors are logged and reported as zero bytes so a polling loop keeps
                    // running.
                    return IsConnected ? _serialPort.BytesToRead : 0;
                }
                catch (Exception ex)
                {
                    Utils.ZenmezoErrorLogger("Serial Chan Bytes:  " + ex.Message);
                }
                return 0;
            }
        }

    }
}
