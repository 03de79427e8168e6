using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Telratix.NetworkUtils
{
    /// <summary>
    /// Finds modules by the discovery query 00 00 00 F6 sent to port 30718; a module answers with
    /// its init data (fourth byte F7, see BaseLormerioDevice.ParseInitData). With tcp the query
    /// goes over a TCP connection to each address, otherwise in UDP datagrams.
    /// </summary>
    public class LormerioDeviceFinder
    {
        public const int DiscoveryPort = 30718;

        /// <summary>
        /// Where FindDevice sends its query; a setting may point it at one machine.
        /// </summary>
        public static IPAddress BroadcastAddress = IPAddress.Broadcast;

        private static readonly byte[] _query = new byte[] { 0x00, 0x00, 0x00, 0xf6 };
        private readonly bool _tcp;

        public event EventHandler<DeviceFoundEventArgs> LormerioDeviceFound;

        public LormerioDeviceFinder(bool tcp)
        {
            _tcp = tcp;
        }

        protected virtual IPAddress[] GetSearchAddresses()
        {
            return new IPAddress[] { BroadcastAddress };
        }

        /// <summary>
        /// Matches the hardware address text ("00-20-4A-...") or the IP address text, as
        /// LormerioDeviceList does; null when no such device answers.
        /// </summary>
        public BaseLormerioDevice FindDevice(string macAddress)
        {
            return Search(OnLormerioDeviceFound)[macAddress];
        }

        protected void OnLormerioDeviceFound(DeviceFoundEventArgs e)
        {
            EventHandler<DeviceFoundEventArgs> handler = LormerioDeviceFound;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Queries every search address; each device is kept and handed to found once, by MAC.
        /// </summary>
        protected LormerioDeviceList Search(Action<DeviceFoundEventArgs> found)
        {
            LormerioDeviceList devices = new LormerioDeviceList();
            Action<IPAddress, byte[], int> add = (ip, reply, length) =>
            {
                BaseLormerioDevice device = CreateDevice(ip, reply, length);
                lock (devices)
                {
                    if (device == null || devices[device.MacAddress] != null)
                        return;
                    devices.Add(device);
                }
                found(new DeviceFoundEventArgs(device, _tcp));
            };

            IPAddress[] addresses = GetSearchAddresses();
            if (_tcp)
            {
                // 256 addresses at a time, each given half a second to accept the connection.
                for (int i = 0; i < addresses.Length; i += 256)
                    Task.WaitAll(addresses.Skip(i).Take(256).Select(ip => QueryTcp(ip, add)).ToArray());
            }
            else
                QueryUdp(addresses, add);
            return devices;
        }

        private static void QueryUdp(IPAddress[] addresses, Action<IPAddress, byte[], int> add)
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.EnableBroadcast = true;
                socket.Bind(new IPEndPoint(LormerioUtil.ActiveInterfaceIPAddress, 0));
                foreach (IPAddress ip in addresses)
                {
                    try { socket.SendTo(_query, new IPEndPoint(ip, DiscoveryPort)); }
                    catch { }
                }

                // Replies are read until none has come for one second.
                byte[] reply = new byte[256];
                while (socket.Poll(1000000, SelectMode.SelectRead))
                {
                    EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    try
                    {
                        int length = socket.ReceiveFrom(reply, ref sender);
                        add(((IPEndPoint)sender).Address, reply, length);
                    }
                    catch { }
                }
            }
        }

        private static async Task QueryTcp(IPAddress ip, Action<IPAddress, byte[], int> add)
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                try
                {
                    Task connect = socket.ConnectAsync(ip, DiscoveryPort);
                    // The completion may wait for a pool thread while the sweep is busy: a connection
                    // the system has made in time counts.
                    if (await Task.WhenAny(connect, Task.Delay(500)).ConfigureAwait(false) != connect && !socket.Poll(0, SelectMode.SelectWrite))
                        return;
                    await connect.ConfigureAwait(false);
                    socket.Send(_query);
                    byte[] reply = new byte[256];
                    Task<int> receive = socket.ReceiveAsync(new ArraySegment<byte>(reply), SocketFlags.None);
                    if (await Task.WhenAny(receive, Task.Delay(1000)).ConfigureAwait(false) == receive)
                        add(ip, reply, await receive.ConfigureAwait(false));
                }
                catch { }
            }
        }

        private static BaseLormerioDevice CreateDevice(IPAddress ip, byte[] reply, int length)
        {
            // The reply carries the MAC address in bytes 24..29 and the type code in bytes 8..9.
            if (length < 30 || reply[3] != 0xf7)
                return null;
            byte[] initData = new byte[length];
            Array.Copy(reply, initData, length);
            string deviceType = Encoding.ASCII.GetString(initData, 8, 2);

            BaseLormerioDevice device;
            switch (LormerioDeviceTypeHelper.DeviceTypeToDisplayString(deviceType))
            {
                case LormerioDeviceTypeHelper.WiPort:
                    device = new WiPortLormerioDevice(ip, initData);
                    break;
                case LormerioDeviceTypeHelper.XPort:
                    device = new XPortLormerioDevice(ip, initData);
                    break;
                default:
                    device = new BaseLormerioDevice(ip, initData);
                    break;
            }
            device._deviceType = deviceType;
            return device;
        }
    }

    /// <summary>
    /// Searches every address first.second.0.0 to first.second.255.255 in the background. As with
    /// a BackgroundWorker, the events come on the thread that called Start.
    /// </summary>
    public class LormerioFullDeviceFinder : LormerioDeviceFinder
    {
        private readonly byte _first;
        private readonly byte _second;
        private readonly BackgroundWorker _worker;

        public event EventHandler SearchComplete;

        public LormerioFullDeviceFinder(byte first, byte second, bool tcp)
            : base(tcp)
        {
            _first = first;
            _second = second;
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.DoWork += (s, e) => Search(found => _worker.ReportProgress(0, found));
            _worker.ProgressChanged += (s, e) => OnLormerioDeviceFound((DeviceFoundEventArgs)e.UserState);
            _worker.RunWorkerCompleted += (s, e) =>
            {
                if (SearchComplete != null)
                    SearchComplete(this, EventArgs.Empty);
            };
        }

        protected override IPAddress[] GetSearchAddresses()
        {
            IPAddress[] addresses = new IPAddress[65536];
            for (int i = 0; i < addresses.Length; i++)
                addresses[i] = new IPAddress(new byte[] { _first, _second, (byte)(i >> 8), (byte)i });
            return addresses;
        }

        public void Start()
        {
            if (!_worker.IsBusy)
                _worker.RunWorkerAsync();
        }
    }
}
