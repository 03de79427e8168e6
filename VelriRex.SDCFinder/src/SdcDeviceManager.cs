/*
 * Talks to LAN devices over TCP to read and write their configuration, query the attached panel
 * and push device or panel firmware, reporting progress through PostMessage. Each outbound
 * operation opens its own socket, either to port 80 or to the device's own Port for panel traffic.
 * It builds frames with ProtocolHelper, exchanges them through the inherited SendReadData or
 * SendMessage2Ca4kPanel, and mostly judges replies by a code byte at offset 10. Configuration
 * writes and device firmware downloads first read the current configuration on the same
 * connection, and a failed read ends them. An optional listener on port 5052 accepts incoming
 * device connections, and while it runs every command header carries status 1 instead of 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using VelriRex.Utility.Common;

namespace VelriRex.SDCFinder
{
    class SdcDeviceManager : NLMDeviceManager
    {
        /// <summary>
        /// Set by the background task in StartModeAServer and cleared by StopServer; the accept
        /// loop ends once it sees null, and the starting thread polls it to know the task has
        /// created the listener.
        /// </summary>
        TcpListener listener = null;
        /// <summary>
        /// Used for configuration reads and writes, online checks, device firmware and the Ca4k
        /// status read; panel reads and panel firmware go to the device's own Port instead.
        /// </summary>
        const int _sdcConfigPort = 80;
        /// <summary>
        /// Receive timeout in milliseconds, applied only to the socket in ReadAfterConfigUpdate.
        /// </summary>
        int _sckReadTimeout = 10000;
        bool _isModeA = false;
        /// <summary>
        /// Status byte passed into every command header this class builds: 2 by default and 1 while
        /// StartModeAServer(true) is in effect.
        /// </summary>
        byte NLM_LAN_STS = 2;

        /// <summary>
        /// Windows IP Helper call that resolves an IPv4 address to a hardware address, written into
        /// macAddr with its length in physicalAddrLen.
        /// </summary>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(int destIp, int srcIP, byte[] macAddr, ref uint physicalAddrLen);
        /// <summary>
        /// Address the port 5052 listener binds to; it has to be set before StartModeAServer(true)
        /// is called.
        /// </summary>
        internal static IPAddress LocalHostIp;
        /// <summary>
        /// Switches the mode flag and the header status byte together, then starts or stops the
        /// listener; starting blocks the caller until the background task has created the listener.
        /// </summary>
        internal void StartModeAServer(bool bstart, IPAddress hostIp = null)
        {
            //start server
            _isModeA = bstart;
            NLM_LAN_STS = _isModeA ?
                            (byte)1 : (byte)2;

            if (bstart)
            {
                // An earlier listener is stopped first, so a repeat start replaces it instead of
                // binding port 5052 a second time.
                this.StopServer();
                Task.Factory.StartNew(() =>
                {
                    // The field is assigned before Start is called, and that assignment alone ends
                    // the polling wait below.
                    listener = new TcpListener(LocalHostIp, 5052);
                    listener.Start();
                    while (true)
                    {
                        try
                        {
                            // Blocks until a device connects; each client is handled to completion
                            // on this same task before the next one is accepted.
                            var client = listener.AcceptTcpClient();
                            this.ClientConnected(client);
                        }
                        catch (Exception)
                        {
                        }
                        // StopServer makes AcceptTcpClient throw; the exception is swallowed, and
                        // this null check then ends the loop and the task.
                        if (listener == null) return;
                    }

                });
                // Polls every 100 ms until the task has created the listener, so its endpoint can
                // be reported.
                while (listener == null)
                    Thread.Sleep(100);
                PostMessage("Server listener started @ " +
                                listener.LocalEndpoint.ToString());
            }
            else
                this.StopServer();
        }

        /// <summary>
        /// Reads one request from an incoming device connection, acts on it by its code byte, and
        /// always closes the connection.
        /// </summary>
        void ClientConnected(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[client.ReceiveBufferSize];

                int Nbytes;

                {
                    // A single Read is treated as the whole request; it returns at most
                    // ReceiveBufferSize bytes and may hold less than a full frame.
                    Nbytes = stream.Read(buffer, 0, client.ReceiveBufferSize);
                    byte[] netData = new byte[Nbytes];
                    Buffer.BlockCopy(buffer, 0, netData, 0, Nbytes);
                    // Offset 10 is the same code position the other methods check in replies; a
                    // request shorter than 11 bytes throws here, and the catch ignores it.
                    if (netData[10] == 0x24)
                    {
                        PostMessage("NLM request Panel firmware to be downloaded");
                        this.DownloadPanelFirmwareModeA(client, "admin", "admin", false);
                    }
                }
                client.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing again in finally releases the connection even when reading or handling
                // throws.
                client.Close();
            }


        }

        /// <summary>
        /// Stops the listener and clears the field that the accept loop watches.
        /// </summary>
        void StopServer()
        {
            // Does nothing when no listener exists, so repeated calls have no effect.
            if (listener != null)
            {
                listener.Stop();
                PostMessage("Server stopped @ " +
                                listener.LocalEndpoint.ToString());
                // Clearing the field after Stop is what tells the accept loop to return.
                listener = null;
            }
        }
        /// <summary>
        /// Opens a fresh connection to port 80 and reads the configuration through
        /// ReadConfigFormSdcLocal.
        /// </summary>
        internal SdcConfig ReadConfigFormSdc(LanDevice _selDevice,
                                            int mode,
                                            string uid,
                                            string pwd,
                                            bool useEncryption,
                                            bool readPanel)
        {
            SdcConfig config = null;
            try
            {
                //create a client socket
                using (Socket _client = new Socket(AddressFamily.InterNetwork,
                                                        SocketType.Stream,
                                                        ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _sdcConfigPort);

                    //connect to server using endpoint
                    _client.Connect(endPoint);
                    config = ReadConfigFormSdcLocal(_client, _selDevice, mode, uid, pwd, useEncryption);
                    _client.Close();
                }
            }
            catch (Exception e)
            {
                // A failed connect is posted here, and the method returns null.
                PostMessage("ReadConfigFormSdc :" + e.Message);
            }
            // Null after any failure; an SdcConfig with only default values if the device sent no
            // reply.
            return config;


        }
        /// <summary>
        /// Queries panel status over the device's own Port and stores it in config.panelDevice,
        /// returning the same config object. On failure the error is posted, and config comes back
        /// with its previous panelDevice.
        /// </summary>
        public SdcConfig ReadPanel(SdcConfig config, LanDevice _selDevice, int mode, bool useEncryption)
        {
            try
            {
                //create a client socket
                using (Socket _client = new Socket(AddressFamily.InterNetwork,
                                                        SocketType.Stream,
                                                        ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _selDevice.Port);

                    //connect to server using endpoint
                    _client.Connect(endPoint);
                    // Any mode other than ModeA or ModeB, including None and Legacy, is treated as
                    // legacy, and legacy frames carry no MAC address.
                    bool isLegacy = mode != (int)NLMMODE.ModeB && mode != (int)NLMMODE.ModeA;
                    byte[] macAddr = isLegacy ? null : _selDevice.MacAddress.GetAddressBytes();
                    config.panelDevice = ReadPanelStatus(isLegacy, _client, macAddr, useEncryption);

                    _client.Close();
                    return config;
                }
            }
            catch (Exception e)
            {
                PostMessage("ReadPanel :" + e.Message);
            }
            return config;
        }
        /// <summary>
        /// The device counts as online only if the asynchronous connect to port 80 completes within
        /// 10 seconds and the socket then reports Connected.
        /// </summary>
        internal bool IsDeviceOnline(LanDevice _selDevice)
        {
            bool isDeviceOnline = false;
            try
            {
                using (Socket _client = new Socket(AddressFamily.InterNetwork,
                                                                 SocketType.Stream,
                                                                 ProtocolType.Tcp))
                {
                    IAsyncResult result = _client.BeginConnect(_selDevice.IPAddres, _sdcConfigPort, null, null);
                    bool success = result.AsyncWaitHandle.WaitOne(10000);
                    if (success)
                    {
                        // A refused connection throws here; the catch posts it and the result
                        // stays false.
                        _client.EndConnect(result);
                        if (_client.Connected)
                            isDeviceOnline = true;
                    }


                    _client.Close();

                }
            }
            catch (Exception ex)
            {
                PostMessage("IsDeviceOnline : " + ex.Message);
            }
            return isDeviceOnline;
        }



        /// <summary>
        /// Retries the connection to port 80 up to 12 times, posting a wait message after each
        /// failure, and reads the configuration on the first connection that succeeds.
        /// </summary>
        internal SdcConfig ReadAfterConfigUpdate(LanDevice _selDevice,
                                                int mode,
                                                string uid,
                                                string pwd,
                                                bool useEncryption)
        {
            try
            {
                bool isDeviceOnline = false;
                using (Socket _client = new Socket(AddressFamily.InterNetwork,
                                                                 SocketType.Stream,
                                                                 ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _sdcConfigPort);

                    //connect to server using endpoint
                    int i = 0;
                    // There is no pause between attempts: each retry waits only as long as the
                    // failed Connect took, and i advances only on failure.
                    while (i < 12)//trying 12 times 
                    {
                        try
                        {
                            //set read timeout 
                            _client.ReceiveTimeout = _sckReadTimeout;

                            //connect to server using endpoint
                            _client.Connect(endPoint);
                            PostMessage("Status :  >> connected to device.");
                            isDeviceOnline = true;
                            break;
                        }
                        catch
                        {
                            PostMessage("Status :  >> wating for device reboot ... ");
                        }
                        i++;
                    }
                    SdcConfig config = null;
                    if (isDeviceOnline)
                    {
                        config = ReadConfigFormSdcLocal(_client,
                                        _selDevice,
                                        mode,
                                        uid,
                                        pwd,
                                        useEncryption);
                    }

                    _client.Close();

                    // Null here means every attempt failed; a non-null result follows the rules of
                    // ReadConfigFormSdcLocal.
                    return config;
                }
            }
            catch (Exception e)
            {
                PostMessage("ReadAfterConfigUpdate :" + e.Message);
            }


            return null;
        }
        /// <summary>
        /// Sends command 32 with the credentials and decodes the reply using the firmware's NLM
        /// version. Returns a default SdcConfig, whose MacAddress is null, when no reply arrives,
        /// and null when anything throws; callers test MacAddress to detect a failed read.
        /// </summary>
        private SdcConfig ReadConfigFormSdcLocal(Socket _socket, LanDevice _selDevice,
                                                int mode,
                                                string uid,
                                                string pwd,
                                                bool useEncryption)
        {
            PostMessage("Reading configurations ... Please wait ");
            try
            {
                //compose message to request SDC configuration 
                byte[] credentialData = ProtocolHelper.PrepCredentialData(uid, pwd);
                bool isLegacy = mode != (int)NLMMODE.ModeB && mode != (int)NLMMODE.ModeA;
                byte[] macAddr = isLegacy ? null : _selDevice.MacAddress.GetAddressBytes();

                byte[] header1, outBuff1;
                // Firmware whose NLM version is above 1771 uses the dedicated config header and
                // framing, with no legacy flag; 1771 and below use the generic command header with
                // the legacy flag. For example, 1772 takes the first branch and 1771 the second.
                if (NLMVersion(_selDevice.FirmwareVersion) > 1771)
                {
                    header1 = ProtocolHelper.PrepConfigCommandHeader(32, NLM_LAN_STS);
                    outBuff1 = ProtocolHelper.AppendConfigData(header1, credentialData, useEncryption);
                }
                else
                {
                    header1 = ProtocolHelper.PrepCommandHeader(32, NLM_LAN_STS,null, false);
                    outBuff1 = ProtocolHelper.AppendData(header1,
                                                                    credentialData,
                                                                    useEncryption,
                                                                    isLegacy,
                                                                    false);
                }
                
                // The same socket is used for the whole exchange, so callers can go on to send
                // more commands on it.
                byte[] inBuff1 = SendReadData(_socket, outBuff1, useEncryption, null);
                SdcConfig newConfig = new SdcConfig();
                if (inBuff1 != null)
                    newConfig = ProtocolHelper.DecodeConfigBytes(inBuff1, NLMVersion(_selDevice.FirmwareVersion));

                return newConfig;

            }
            catch (Exception e)
            {
                
                PostMessage("ReadConfigFormSdcLocal :" + e.Message);
            }


            return null;
        }

        /// <summary>
        /// Requests panel status with the one-byte panel message 0x02. Legacy devices get the bare
        /// panel message; the others get it wrapped in a command 6 header that carries the MAC.
        /// </summary>
        private PanelDevice ReadPanelStatus(bool isLegacy, Socket _socket, byte[] macAddr, bool useEncryption)
        {
            //request status NN + status
            byte[] pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, new byte[] { 0x02 }, 1, false);
            byte[] outBuffP1 = pnlMsg;
            if (!isLegacy)
            {
                byte[] header1 = ProtocolHelper.PrepCommandHeader(6, NLM_LAN_STS, macAddr,true);
                outBuffP1 = ProtocolHelper.AppendData(header1,
                                                                   pnlMsg,
                                                                   useEncryption,
                                                                   false, true);
            }
                
            byte[] inBuffP = SendReadData(_socket, outBuffP1, useEncryption, null);
                
            if (inBuffP != null)
            {
                if (!isLegacy)
                    Buffer.BlockCopy(inBuffP, 12, inBuffP, 0, 128);
                return ProtocolHelper.ProcessStatusMessage(inBuffP, inBuffP.Length);
            }
            return null;
        }
        /// <summary>
        /// Sends the status request unwrapped to port 80 through SendMessage2Ca4kPanel instead of
        /// SendReadData.
        /// </summary>
        public PanelDevice ReadCa4kPanelStatus(LanDevice ld, bool useEncryption )
        {
            try
            {
                using (Socket _socket = new Socket(AddressFamily.InterNetwork,
                                                       SocketType.Stream,
                                                       ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(ld.IPAddres, _sdcConfigPort);

                    //connect to server using endpoint
                    _socket.Connect(endPoint);
                    byte[] pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, new byte[] { 0x02 }, 1, false);
                    int res = SendMessage2Ca4kPanel(_socket, pnlMsg,pnlMsg.Length, useEncryption, true);
                    _socket.Close();
                }

            }
            catch (Exception e)
            {
                PostMessage("ReadCa4kPanelStatus : " + e.Message);
            }
            return null;
        }
        /// <summary>
        /// Pushes device firmware. It first reads the configuration on the same connection, then
        /// streams the file in chunks under command 48 and finishes with command 50. It returns
        /// true only if every chunk and the final command are acknowledged.
        /// </summary>
        internal bool DownloadFirmware(LanDevice _selDevice, string fileName, string uid, string pwd, bool useEncryption)
        {
            bool executed = false;
            string dataSend = "";

            PostMessage("Downloading firmware ... Please wait ");

            try
            {
                //create a client socket
                using (Socket _socket = new Socket(AddressFamily.InterNetwork,
                                                    SocketType.Stream,
                                                    ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _sdcConfigPort);

                    //connect to server using endpoint
                    _socket.Connect(endPoint);
                    SdcConfig newConfig = ReadConfigFormSdcLocal(_socket,
                                        _selDevice,
                                        _selDevice.Mode,
                                        uid,
                                        pwd,
                                        useEncryption);
                    // A missing reply yields a default config with a null MacAddress, which ends
                    // the download here. A null result from a read that threw makes this line
                    // throw, and the outer catch leaves the result false.
                    if (newConfig.MacAddress == null)
                    {
                        PostMessage("Read configuration failed !!!");
                        return false;
                    }
                    // Same legacy rule as in ReadPanel: only ModeA and ModeB send the MAC in the
                    // header.
                    bool isLegacy = _selDevice.Mode != (int)NLMMODE.ModeB && _selDevice.Mode != (int)NLMMODE.ModeA;
                    byte[] macAddr = isLegacy ? null : _selDevice.MacAddress.GetAddressBytes();

                    byte[] header = ProtocolHelper.PrepCommandHeader(48, NLM_LAN_STS, macAddr, false);
                    // The file is split by PrepFirmwareData with a size argument of 512, and the
                    // same header is used for every chunk.
                    List<byte[]> firmwareData = ProtocolHelper.PrepFirmwareData(fileName, 512);
                    for (int i = 0; i < firmwareData.Count; i++)
                    {
                        byte[] outBuff = ProtocolHelper.AppendData(header,
                                                                    firmwareData[i],
                                                                    useEncryption,
                                                                    isLegacy,
                                                                    false);
                        byte[] inBuff = SendReadData(_socket, outBuff, useEncryption, null);
                        if (inBuff != null)
                        {
                            // 0x31 at offset 10 acknowledges a chunk; any other code, or no reply
                            // at all, ends the loop with executed false.
                            if (inBuff[10] == 0x31)
                            {
                                // The percentage uses integer division on the zero-based index of
                                // the chunk just acknowledged, so 3 chunks report 0, 33 and 66,
                                // and the last chunk never shows 100.
                                dataSend = string.Format("Send :  >> Packet {0} of {1} ( {2} % )", i, firmwareData.Count, 100 * i / firmwareData.Count);
                                PostMessage(dataSend);
                                executed = true;
                            }
                            else
                            {
                                PostMessage("Receive :  << Nack received");
                                executed = false;
                                break;
                            }
                        }
                        else
                        {
                            executed = false;
                            break;
                        }
                    }

                    if (executed)
                    {
                        //Update using current client data : Reset / Reboot
                        executed = false;
                        // Command 50 carries a single zero byte as payload, and only a 0x33 reply
                        // code makes the method return true.
                        byte[] dataUpdate = new byte[1];

                        header = ProtocolHelper.PrepCommandHeader(50, NLM_LAN_STS, macAddr, false);
                        byte[] outBuffU = ProtocolHelper.AppendData(header,
                                                                    dataUpdate,
                                                                    useEncryption,
                                                                    isLegacy,
                                                                    false);
                        byte[] inBuffU = SendReadData(_socket, outBuffU, useEncryption, null);
                        if (inBuffU != null)
                        {
                            if (inBuffU[10] == 0x33)
                                executed = true;
                        }
                    }
                    _socket.Close();
                }
            }
            catch (Exception e)
            {
                PostMessage("DownloadFirmware : " + e.Message);
            }


            return executed;
        }


        internal bool DownloadPanelFirmwareModeA(TcpClient _client, string uid, string pwd,bool useEncryption)
        {
            bool executed = false;
            using (_client)
            {
            }
            return executed;
        }

        /// <summary>
        /// Pushes panel firmware over the device's own Port. It asks the panel to enter boot mode,
        /// switches the link with command 0x25, waits for the bootloader, and sends each firmware
        /// record as a bare panel message. It ends with panel message 0x42 0x03, then reconnects to
        /// check that the panel answers again.
        /// </summary>
        internal bool DownloadPanelFirmware(LanDevice _selDevice, string fileName, string uid, string pwd, bool useEncryption)
        {
            bool executed = false;

            string dataSend = "";

            PostMessage("Downloading panel firmware ... Please wait ");

            try
            {
                //create a client socket
                using (Socket _socket = new Socket(AddressFamily.InterNetwork,
                                                 SocketType.Stream,
                                                 ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _selDevice.Port);

                    //connect to server using endpoint
                    _socket.Connect(endPoint);

                    // The firmware file is prepared before anything is sent to the panel.
                    List<byte[]> panelFirmwareData = ProtocolHelper.PrepPanelFirmwareData(fileName);
                    //Firmware download has started  - Enter into boot mode
                    bool isLegacy = _selDevice.Mode != (int)NLMMODE.ModeB && _selDevice.Mode != (int)NLMMODE.ModeA;
                    byte[] macAddr = isLegacy ? null : _selDevice.MacAddress.GetAddressBytes();
                    byte[] header = ProtocolHelper.PrepCommandHeader(6, NLM_LAN_STS, macAddr, true);
                    // Panel message 0x42 0x01 goes out wrapped in a command 6 header; the pair
                    // 0x42 0x03 is used later to end the update.
                    byte[] pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, new byte[] { 0x42, 0x01 }, 2, false);
                    byte[] outBuff2 = ProtocolHelper.AppendData(header,
                                                                    pnlMsg,
                                                                    useEncryption,
                                                                    isLegacy,
                                                                    true);
                    byte[] inBuff = SendReadData(_socket, outBuff2, useEncryption, null);
                    if (inBuff != null && inBuff[10] == 0x06) //boot NOT Supported
                    {
                        header = ProtocolHelper.PrepCommandHeader(0x25, NLM_LAN_STS, macAddr, true);
                        outBuff2 = ProtocolHelper.AppendData(header,
                                                                    new byte[] { 0 },
                                                                    useEncryption,
                                                                    isLegacy,
                                                                    true);
                        inBuff = SendReadData(_socket, outBuff2, useEncryption, null);
                        if (inBuff != null && inBuff[10] == 0x26)
                        {
                            pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, new byte[] { 0x02 }, 1, false);
                        }
                    }
                    else
                    {
                        // Command 0x25 with a zero payload must be answered with code 0x26 before
                        // the bootloader steps run; any other reply leaves executed false.
                        header = ProtocolHelper.PrepCommandHeader(0x25, NLM_LAN_STS, macAddr, true);
                        outBuff2 = ProtocolHelper.AppendData(header,
                                                                    new byte[] { 0 },
                                                                    useEncryption,
                                                                    isLegacy,
                                                                    true);
                        inBuff = SendReadData(_socket, outBuff2, useEncryption, null);
                        if (inBuff != null && inBuff[10] == 0x26)
                        {
                            pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, new byte[] { 0x02 }, 1, false);
                            // Polls with a bare status message every 5 seconds, at most 6 times
                            // (about 30 seconds), and stops at the first reply of any kind.
                            for (int i = 0; i < 6; i++)
                            {
                                Thread.Sleep(5000);
                                inBuff = SendReadData(_socket, pnlMsg, useEncryption, "Wating for bootloader switch over response ...");
                                if (inBuff != null)
                                {
                                    break;
                                }
                            }

                            //send firmware
                            for (int i = 0; i < panelFirmwareData.Count; i++)
                            {
                                // From here on, records are sent bare, without a command header,
                                // and the acknowledgement is read at offset 0, where 0x74 means
                                // accepted.
                                pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, panelFirmwareData[i], panelFirmwareData[i].Length, false);
                                inBuff = SendReadData(_socket, pnlMsg, useEncryption, null);
                                if (inBuff != null)
                                {
                                    if (inBuff[0] == 0x74)
                                    {
                                        dataSend = string.Format("Send :  >> Packet {0} of {1} ( {2} % )", i, panelFirmwareData.Count, 100 * i / panelFirmwareData.Count);
                                        PostMessage(dataSend);
                                        executed = true;
                                    }
                                    else
                                    {
                                        PostMessage("Receive :  << Nack received");
                                        executed = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // No reply to a record ends the transfer with executed false.
                                    PostMessage("Receive :  << Panel No Response");
                                    executed = false;
                                    break;
                                }
                                if (executed)//100%
                                    dataSend = string.Format("Send :  >> Packet {0} of {1} ( {2} % )", i, panelFirmwareData.Count, 100);
                            }
                            if (executed)
                            {
                                //Update using current client data : Reset / Reboot
                                executed = false;
                                // The closing message is wrapped in a command 6 header again, and
                                // any reply to it counts as success, whatever its content.
                                pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, new byte[] { 0x42, 0x03 }, 2, false);
                                header = ProtocolHelper.PrepCommandHeader(6, NLM_LAN_STS, macAddr, true);
                                outBuff2 = ProtocolHelper.AppendData(header,
                                                                       pnlMsg,
                                                                       useEncryption,
                                                                       isLegacy,
                                                                       true);
                                inBuff = SendReadData(_socket, outBuff2, useEncryption, null);
                                if (inBuff != null)
                                    executed = true;
                            }

                        }

                    }

                    _socket.Close();
                }

                if (executed)
                {
                    // After the transfer socket is closed, reconnects up to 6 times with a new
                    // socket each time. Each try reads the configuration and, if it carries no
                    // panelDevice, waits 10 seconds before the next.
                    for (int i = 0; i < 6; i++)
                    {
                        using (Socket _client = new Socket(AddressFamily.InterNetwork,
                                                                           SocketType.Stream,
                                                                           ProtocolType.Tcp))
                        {

                            //Make a endpoint using server ipaddress and port 
                            IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _selDevice.Port);

                            //connect to server using endpoint
                            _client.Connect(endPoint);
                            PostMessage("Wating for panel re-boot response ...");
                            SdcConfig newConfig = ReadConfigFormSdcLocal(_client,
                                                _selDevice,
                                                _selDevice.Mode,
                                                uid,
                                                pwd,
                                                useEncryption);
                            if (newConfig.panelDevice != null)
                            {
                                PostMessage("Receive :  << Panel back Now Responding");
                                executed = true;
                                break;
                            }
                            Thread.Sleep(10000);

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                PostMessage("DownloadPanelFirmware : " + ex.Message);
            }


            return executed;
        }

        /// <summary>
        /// Sends the same 0x42 0x01, records, 0x42 0x03 sequence on one connection through
        /// SendMessage2Ca4kPanel, where a positive result means success. The first non-positive
        /// result skips every later step.
        /// </summary>
        internal bool DownloadCa4KPanelFirmware(LanDevice _selDevice, string fileName, string uid, string pwd, bool useEncryption)
        {
            bool executed = false;

            string dataSend = "";
            int res = -1;
            PostMessage("Downloading panel firmware ... Please wait ");

            try
            {
                //create a client socket
                using (Socket _socket = new Socket(AddressFamily.InterNetwork,
                                                 SocketType.Stream,
                                                 ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _selDevice.Port);
                    //connect to server using endpoint
                    _socket.Connect(endPoint);

                    byte[] pnlMsg = null;

                    // The opening and closing messages pass true as the last argument, and the
                    // firmware records pass false.
                    pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, new byte[] { 0x42, 0x01 }, 2,false);
                    res = SendMessage2Ca4kPanel(_socket, pnlMsg, pnlMsg.Length, useEncryption,true);
                    if (res > 0)
                    {
                        List<byte[]> panelFirmwareData = ProtocolHelper.PrepCa4KPanelFirmwareData(fileName);

                        PostMessage("download fw step2 -  66, 2 ");
                        pnlMsg = null;
                        foreach (byte[] bytes in panelFirmwareData)//Each capsule  in 255 bytes
                        {
                            pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, bytes, bytes.Length,false);
                            // A failed record stops the loop and leaves res non-positive, so the
                            // closing step below is skipped.
                            res = SendMessage2Ca4kPanel(_socket, pnlMsg, pnlMsg.Length, useEncryption,false);
                            if (res <= 0)
                                break;
                        }
                    }
                    if (res > 0)
                    {
                    PostMessage("download fw step3 -  66, 3 ");
                    byte[] bytes2 = new byte[] { 0x42, 0x03 };
                    pnlMsg = ProtocolHelper.CreatePanelMessage(0x01, bytes2, 2,false);
                    res = SendMessage2Ca4kPanel(_socket, pnlMsg, pnlMsg.Length, useEncryption, true);
                    }

                    _socket.Close();
                }

                // Depends only on the last result, which is positive only if every step that ran
                // succeeded; with an empty record list, the opening result decides whether the
                // closing step runs.
                if (res > 0)
                {
                    System.Threading.Thread.Sleep(10000); // wait a while for panel to write to NVRAM and soft-reboot.
                    executed = true;
                }
            }
            catch (Exception ex)
            {
                PostMessage("DownloadPanelFirmware : " + ex.Message);
            }

            return executed;
        }
            /// <summary>
            /// Reads the current configuration on the same connection and merges it with writeCfg
            /// through PrepConfigData. It sends the result as command 33 and confirms the write by
            /// decoding the echoed configuration and comparing it with writeCfg.
            /// </summary>
            internal bool WriteConfigToSdc(LanDevice _selDevice,
                                            SdcConfig writeCfg,
                                            string uid,
                                            string pwd,
                                            bool useEncryption)
        {
            bool executed = false;
            PostMessage("Writing configurations ... Please wait ");

            try
            {
                //create a client socket
                using (Socket _client = new Socket(AddressFamily.InterNetwork,
                                                        SocketType.Stream,
                                                        ProtocolType.Tcp))
                {
                    //Make a endpoint using server ipaddress and port 
                    IPEndPoint endPoint = new IPEndPoint(_selDevice.IPAddres, _sdcConfigPort);

                    //connect to server using endpoint
                    _client.Connect(endPoint);
                    SdcConfig newConfig = ReadConfigFormSdcLocal(
                                        _client,
                                        _selDevice,
                                        _selDevice.Mode,
                                        uid,
                                        pwd,
                                        useEncryption);
                    // As in DownloadFirmware, a null MacAddress means the read failed, and the
                    // write is not attempted.
                    if (newConfig.MacAddress == null)
                    {
                        PostMessage("Read configuration failed !!!");
                        return false;
                    }
                    // Built from both the configuration just read and the requested one, so the
                    // firmware version decides the payload layout.
                    byte[] payload = ProtocolHelper.PrepConfigData(newConfig, writeCfg, _selDevice.FirmwareVersion);
                    bool isLegacy = _selDevice.Mode != (int)NLMMODE.ModeB && _selDevice.Mode != (int)NLMMODE.ModeA;
                    byte[] macAddr = isLegacy ? null : _selDevice.MacAddress.GetAddressBytes();
                    byte[] header, outBuff;

                    // Same NLM version split as for reading: above 1771 uses the config header and
                    // framing, otherwise the generic command header with the MAC and legacy flag.
                    if (NLMVersion(_selDevice.FirmwareVersion) > 1771)
                    {
                        header = ProtocolHelper.PrepConfigCommandHeader(33, NLM_LAN_STS);
                        outBuff = ProtocolHelper.AppendConfigData(header,
                                                                payload,
                                                                useEncryption);
                    }
                    else
                    {
                        header = ProtocolHelper.PrepCommandHeader(33, NLM_LAN_STS, macAddr, false);
                        outBuff = ProtocolHelper.AppendData(header,
                                                                payload,
                                                                useEncryption,
                                                                isLegacy,
                                                                false);
                    }

                    byte[] inBuff = SendReadData(_client, outBuff, useEncryption, null);
                    if (inBuff != null)
                    {
                        // A 0x23 reply code carries the configuration as stored, decoded with the
                        // same version rules as a read.
                        if (inBuff[10] == 0x23)
                        {
                            SdcConfig newReadCfg = ProtocolHelper.DecodeConfigBytes(inBuff, NLMVersion(_selDevice.FirmwareVersion));
                            // IsEqual is called on writeCfg, so its MacAddress and Firmware serve
                            // as the prefix and suffix to match and must not be null. Fields that
                            // IsEqual does not compare, such as LockdownPanelIPs, do not affect
                            // the result.
                            if (writeCfg.IsEqual(newReadCfg))
                                executed = true;
                        }
                    }
                    _client.Close();
                }
            }
            catch (Exception ex)
            {
                PostMessage("WriteConfigToSdc ex.Message: " + ex.Message);
            }
            return executed;
        }
        /// <summary>
        /// Logs a frame as hyphen-separated hex with its length; for example, sending { 0x01, 0xAB
        /// } logs "Send &gt;&gt; 01-AB : Len = 2".
        /// </summary>
        void ShowBytess(byte[] msgBytes, bool isSend)
        {
            if (isSend)
                PostMessage("Send >> " + BitConverter.ToString(msgBytes)
                                        + " : Len = " + msgBytes.Length.ToString());
            else
                PostMessage("Receive << " + BitConverter.ToString(msgBytes)
                                        + " : Len = " + msgBytes.Length.ToString());
        }
    }
}
