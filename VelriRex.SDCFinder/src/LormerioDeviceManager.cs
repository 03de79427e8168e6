/*
 * Discovers devices on a LAN by sending a fixed four-byte UDP probe to port 30718, either
 * broadcast or to one address, through the socket that NetworkUtils.CreateSocket opens on the
 * chosen interface. It then collects replies until none arrives within one second. FindDevices
 * filters replies by length and passes each accepted packet to CreateLormerioDeviceFromSearch,
 * which reads a two-character type code and a MAC address at fixed offsets to build a LanDevice.
 * Results are de-duplicated by sender IP, and a failure outside a single receive makes the search
 * return null instead of a partial list.
 */
using VelriRex.Utility.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace VelriRex.SDCFinder
{
    class LormerioDeviceManager : DeviceManager
    {
        public override List<LanDevice> FindDevices(NetworkInterface netInterface, IPAddress remoteAddress)
        {
            Socket sock = NetworkUtils.CreateSocket(30718, netInterface);
            if (sock == null)
                return null;

            List<LanDevice> results = new List<LanDevice>();

            EndPoint remoteEp = new IPEndPoint(remoteAddress, 30718);
            IPEndPoint localEp;
            // localEp only seeds the ref argument of ReceiveFrom, which replaces it with each
            // reply's sender; for a broadcast search it is a wildcard end point.
            if (remoteAddress == IPAddress.Broadcast)
                localEp = new IPEndPoint(IPAddress.Any, 0);
            else
                localEp = new IPEndPoint(remoteAddress, 0);

            //make message broadcatst
            byte[] buff = new byte[] { 0x00, 0x00, 0x00, 0xf6 };

            try
            {
                sock.SendTo(buff, remoteEp);
                PostMessage("Broadcast : " + BitConverter.ToString(buff));

                // Poll waits up to 1,000,000 microseconds, so the loop ends once a full second
                // passes with no pending datagram; every reply restarts that wait.
                while (sock.Poll(1000000, SelectMode.SelectRead))
                {
                    byte[] buffer = new byte[8192];
                    EndPoint rep = localEp;
                    int receivedLength = 0;
                    try
                    {
                        receivedLength = sock.ReceiveFrom(buffer, ref rep);
                    }
                    catch
                    {
                        // A failed receive counts as length 0, so it matches no case in the switch
                        // and the loop keeps polling.
                        receivedLength = 0;
                    }

                    switch (receivedLength)
                    {
                        // Only 30- and 62-byte replies are parsed; both are long enough for the
                        // MAC read at offsets 24 to 29.
                        case 30:
                        case 62:
                            {
                                IPAddress deviceIP = ((IPEndPoint)rep).Address;
                                LanDevice currentLormerioDevice = null;

                                byte[] recbuff = new byte[receivedLength];
                                Array.Copy(buffer, recbuff, receivedLength);

                                currentLormerioDevice = CreateLormerioDeviceFromSearch(recbuff, deviceIP);
                                PostMessage(BitConverter.ToString(recbuff));


                                if (currentLormerioDevice != null)
                                {
                                    // The first accepted reply from an IP is kept, and later ones
                                    // from the same address are dropped.
                                    LanDevice exDevice = results.FirstOrDefault(p => deviceIP.Equals(p.IPAddres));
                                    if (exDevice == null)
                                    {
                                        results.Add(currentLormerioDevice);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            catch
            {
                // An exception from SendTo or Poll discards every device gathered so far.
                sock.Close();
                return null;
            }

            sock.Close();
            return results;
        }


        private LanDevice CreateLormerioDeviceFromSearch(byte[] pkt, IPAddress deviceIp)
        {
            try
            {
                LanDevice device = null;

                string deviceType = "";
                //check model type
                string typeCode = new string((char)pkt[8], 1) + new string((char)pkt[9], 1);
                switch (typeCode)
                {
                    case "W1":
                    case "W4":
                    case "Y2":
                    case "W6":
                        deviceType = "WiPort";
                        break;
                    case "X1":
                    case "X2":
                    case "X4":
                    case "X5":
                    case "X8":
                    case "X9":
                        deviceType = "XPort";
                        break;
                }

                if (device == null)
                {
                    byte[] bMac = new byte[] { pkt[24], pkt[25], pkt[26], pkt[27], pkt[28], pkt[29] };
                    PhysicalAddress mac = new PhysicalAddress(bMac);
                    device = new LanDevice(deviceIp, mac, false);
                    // A code missing from the switch leaves deviceType empty, so the raw
                    // two-character code becomes the device type.
                    device.DeviceType = deviceType.Length > 0 ? deviceType : typeCode;
                }
                return device;
            }
            catch
            {
                // Any parse error yields null, which FindDevices skips without adding a device.
                return null;
            }
        }

    }
}
