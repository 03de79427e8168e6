/*
 * Wraps a single TCP socket to a panel, optionally passing every payload through a crypto helper.
 * connectToDevice opens the socket and calls handleOnConnect, which stages a random IV.
 * rawSendDataToPanel then sends that IV, unencrypted, ahead of the first payload after each
 * connect. Reads go through WaitForData, which waits for a minimum byte count and then uses
 * readDataFromPanel to pull and, when encrypting, decrypt whatever is available. Disconnects and
 * failed connects run handleOnDisconnect, which clears the helper and the IV. Every send and
 * receive is reported as text through StatusUpdate.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using EncryptionHelper = VelriRex.Utility.Common.CryptoHelper;

namespace VelriRex.BelmeTro.Netlink
{
    public abstract class XPortConnection
    {
        /// <summary>
        /// Extra wait in milliseconds, used by WaitForData when a partial message has arrived.
        /// </summary>
        private const int XPORT_TIMEOUT_VAL = 10;

        #region fields

        public delegate void TNotifyEvent(object sender);
        TNotifyEvent fOnMarkPanelAsBusy;
        TNotifyEvent fOnMarkPanelAsIdle;
        /// <summary>
        /// Set by handleOnConnect and sent once by rawSendDataToPanel, which then clears it; null
        /// means no IV is pending.
        /// </summary>
        private byte[] ivToTransmit;
        private Socket _socket;
        private EncryptionHelper _crypto;

        #endregion

        #region Events & Event Raizers

        public TNotifyEvent OnMarkPanelAsBusy
        {
            get => fOnMarkPanelAsBusy;
            set => fOnMarkPanelAsBusy = value;
        }
        
        public TNotifyEvent OnMarkPanelAsIdle
        {
            get => fOnMarkPanelAsIdle;
            set => fOnMarkPanelAsIdle = value;
        }

        #endregion

        #region Public Properties

        public string NetworkAddress { get; private set; }

        public int NetworkPort { get; private set; }

        /// <summary>
        /// Reflects whether a helper is currently held, not the constructor flag. It is false after
        /// handleOnDisconnect until connectToDevice obtains a new helper.
        /// </summary>
        public bool UseEncryption => _crypto != null;

        /// <summary>
        /// True only while connectToDevice is running handleOnConnect, so overrides can tell they
        /// are inside the connect step.
        /// </summary>
        protected bool InProcessing { get; set; }

        /// <summary>
        /// TO Set this property if we need to identify object in Events
        /// </summary>
        public Object Tag { get; set; }

        #endregion

        #region Constructors

        private bool _useEncryption = true;
        public XPortConnection(string networkAddress, int port, bool useEncryption)
        {
            if (string.IsNullOrEmpty(networkAddress) || networkAddress == "0.0.0.0") throw new ArgumentNullException();

            NetworkAddress = networkAddress;
            NetworkPort = port;
            _useEncryption = useEncryption;
            if (useEncryption)
            {
                _crypto = EncryptionHelper.PopCryptoHelper();
            }
            else
            {
                _crypto = null;
            }

            ivToTransmit = null;

            InProcessing = false;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Writes inChar into the first inSize bytes only; an inSize larger than the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected void xFillChar(ref byte[] inPkt, int inSize, byte inChar)
        {
            for (var i = 0; i < inSize; i++)
            {
                inPkt[i] = inChar;
            }
        }

        /// <summary>
        /// Returns false for null or empty input without touching the socket. Otherwise it encrypts
        /// the data when a helper is present and passes the result to the raw send.
        /// </summary>
        protected bool sendDataToPanel(byte[] buf)
        {
            if (buf == null || buf.Length == 0)
            {
                return false;
            }

            if (_crypto == null)
            {
                return rawSendDataToPanel(buf);
            }
            else
            {
                return rawSendDataToPanel(_crypto.EncryptData(buf));
            }
        }
        /// <summary>
        /// Returns false if there is no connected socket or if any Send throws. A pending IV goes
        /// out as its own Send before buf and is then cleared, so only the first send after a
        /// connect carries it.
        /// </summary>
        protected bool rawSendDataToPanel(byte[] buf)
        {
            if (_socket == null || !_socket.Connected)
            {
                return false;
            }

            try
            {
                if (ivToTransmit != null)
                {
                    DoStatusUpdate($"Send  {NetworkAddress}: Len : {ivToTransmit.Length} - {BitConverter.ToString(ivToTransmit)} - IV");
                    _ = _socket.Send(ivToTransmit);
                    ivToTransmit = null;
                }

                DoStatusUpdate($"Send  {NetworkAddress}: Len : {buf.Length} - {BitConverter.ToString(buf)}");
                _ = _socket.Send(buf);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Leaves buf null when nothing is available; decryption runs only on a non-empty read.
        /// </summary>
        protected void readDataFromPanel(out byte[] buf)
        {
            buf = null;

            if (_crypto == null)
            {
                rawReadDataFromPanel(out buf);
            }
            else
            {
                rawReadDataFromPanel(out byte[] iBuf);
                if (iBuf != null && iBuf.Length > 0)
                {
                    buf = _crypto.DecryptData(iBuf);
                }
            }

            if (buf != null)
            {
                DoStatusUpdate($"Recv  {NetworkAddress}: Len : {buf.Length} - {BitConverter.ToString(buf)}");
            }
        }

        /// <summary>
        /// Reads only the bytes already buffered and returns immediately when there are none. The
        /// buffer is trimmed if Receive returns fewer bytes than Available reported.
        /// </summary>
        protected void rawReadDataFromPanel(out byte[] buf)
        {
            buf = null;
            if (_socket == null || !_socket.Connected || _socket.Available <= 0)
            {
                return;
            }

            buf = new byte[_socket.Available];
            var iRetVal = _socket.Receive(buf);

            if (iRetVal != buf.Length)
            {
                var readData = new byte[iRetVal];
                Array.Copy(buf, readData, iRetVal);
                buf = readData;
            }
        }

        /// <summary>
        /// Returns true at once if the socket is already connected. Otherwise it closes any stale
        /// socket, clears the IV and obtains a new helper before connecting, so the IV staged by
        /// handleOnConnect comes from the new helper. On any failure it closes the socket and runs
        /// handleOnDisconnect, which drops that helper again.
        /// </summary>
        protected virtual bool connectToDevice()
        {
            if (_socket != null && _socket.Connected)
            {
                return true;
            }

            _socket?.Close();
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _socket.ExclusiveAddressUse = true;

            ivToTransmit = null;
            if (_useEncryption)
            {
                _crypto = EncryptionHelper.PopCryptoHelper();
            }

            try
            {
                _socket.Connect(NetworkAddress, NetworkPort);

                InProcessing = true;
                // notify caller
                handleOnConnect();
                InProcessing = false;
                return true;
            }
            catch
            {
                _socket?.Close();
                _socket = null;
                handleOnDisconnect();
                return false;
            }
        }

        /// <summary>
        /// Shuts down both directions only while connected and ignores any errors. The finally
        /// block always nulls the socket and runs handleOnDisconnect.
        /// </summary>
        protected void disconnectFromDevice()
        {
            try
            {
                if (_socket != null)
                {
                    if (_socket.Connected)
                    {
                        _socket.Shutdown(SocketShutdown.Both);
                        _socket.Close();
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                _socket?.Close();
                _socket = null;
                handleOnDisconnect();
            }
        }

        /// <summary>
        /// An override that does not call base stages no IV, so no IV is sent ahead of the first
        /// payload.
        /// </summary>
        protected virtual void handleOnConnect()
        {
            if (_crypto != null) ivToTransmit = _crypto.RandomNumber;
        }
        protected virtual void handleOnDisconnect()
        {
            if (_crypto != null) _crypto.Clear();
            _crypto = null;
            ivToTransmit = null;
        }

        /// <summary>
        /// When fewer than iMinLen bytes are buffered, Poll waits up to 10,000,000 µs (10 s) for
        /// data. If some data arrived but still less than iMinLen, it sleeps 10 ms once more. It
        /// returns all available bytes, possibly more than iMinLen, only once at least iMinLen are
        /// present; otherwise it returns null.
        /// </summary>
        protected Byte[] WaitForData(int iMinLen)
        {
            if (_socket == null || !_socket.Connected)
            {
                return null;
            }

            if (_socket.Available < iMinLen)
            { _ = _socket.Poll(10000000, SelectMode.SelectRead); }

            if (_socket.Connected && _socket.Available > 0 && _socket.Available < iMinLen)
            {
                DoStatusUpdate("Data received, but length < min required length, waiting for 10ms");
                Thread.Sleep(XPORT_TIMEOUT_VAL);
            }

            if (_socket.Connected && _socket.Available >= iMinLen)
            {
                Byte[] recBytes = null;
                readDataFromPanel(out recBytes);
                return recBytes;
            }
            return null;
        }
        #endregion

        #region Status Update

        public event EventHandler<StatusEventArgs> StatusUpdate;

        /// <summary>
        /// Attaches the connection's Tag so handlers can tell which connection produced the
        /// message.
        /// </summary>
        protected virtual void DoStatusUpdate(string msg)
        {
            DoStatusUpdate(new StatusEventArgs(msg, Tag));
        }

        protected void DoStatusUpdate(StatusEventArgs args)
        {
            StatusUpdate?.Invoke(this, args);
        }
        #endregion
    }

    /// <summary>
    /// Carries a status message together with the Tag of the connection that raised it.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        #region Properties
        public string StatusMsg { get; private set; }
        public object Tag { get; private set; }
        #endregion

        public StatusEventArgs(string msg, Object tag)
        {
            StatusMsg = msg;
            Tag = tag;
        }
    }
}
