using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Telratix.NetworkUtils.Tests
{
    // One class, so that the tests, which all use port 30718, run one after another.
    public class NetworkUtilsTests
    {
        [Fact]
        public void DiscoveryReplyGivesMacFirmwareAndBetaFirmware()
        {
            byte[] init = new byte[30];
            init[6] = 0x50;
            init[7] = 6;
            LoopbackModule.Mac.CopyTo(init, 24);
            var device = new BaseLormerioDevice(IPAddress.Loopback, init);
            Assert.Equal("00-20-4A-12-34-56", device.HardwareAddress);
            Assert.Equal("6.50", device.FirmwareVersion);

            init[6] = 0x52;
            Assert.Equal("6.5 - Beta 2", new BaseLormerioDevice(IPAddress.Loopback, init).FirmwareVersion);
        }

        [Fact]
        public void GetIpAddressForDeviceFindsTheModuleByMacOverUdp()
        {
            LormerioDeviceFinder.BroadcastAddress = IPAddress.Loopback;
            using (new LoopbackModule("X5", 6, 0x70))
            {
                Assert.Equal(IPAddress.Loopback, LormerioUtil.GetIpAddressForDevice("00-20-4a-12-34-56"));
                var device = new LormerioDeviceFinder(false).FindDevice("00-20-4A-12-34-56");
                Assert.IsType<XPortLormerioDevice>(device);
                Assert.Equal("XPort", device.DeviceTypeName);
                Assert.Equal("6.70", device.FirmwareVersion);
                Assert.Equal(LormerioUtil.EmptyIPAddress, LormerioUtil.GetIpAddressForDevice("00-20-4A-00-00-01"));
            }
        }

        [Fact]
        public void FullFinderSweepsThePrefixOverTcpAndReportsEachDeviceOnce()
        {
            using (new LoopbackModule("W4", 6, 0x50))
            {
                var complete = new ManualResetEvent(false);
                var found = new System.Collections.Concurrent.ConcurrentBag<DeviceFoundEventArgs>();
                var finder = new LormerioFullDeviceFinder(127, 0, true);
                finder.LormerioDeviceFound += (s, e) => found.Add(e);
                finder.SearchComplete += (s, e) => complete.Set();
                finder.Start();
                Assert.True(complete.WaitOne(120000));
                // Without a UI thread the events come through the thread pool, maybe after the end.
                SpinWait.SpinUntil(() => found.Count > 0, 5000);

                DeviceFoundEventArgs args = Assert.Single(found);
                Assert.True(args.Tcp);
                Assert.IsType<WiPortLormerioDevice>(args.Device);
                Assert.Equal(IPAddress.Loopback, args.Device.ActualIpAddress);
                Assert.Equal(PhysicalAddress.Parse("00204A123456"), args.Device.MacAddress);
            }
        }

        [Fact]
        public void ConfigurationLoadsSavesAndLoadsBackTheChangedRecord()
        {
            using (var module = new LoopbackModule("X5", 6, 0x50))
            {
                byte[] record0 = new byte[120];
                new byte[] { 192, 168, 1, 50 }.CopyTo(record0, 0);
                record0[6] = 8;                                     // host bits: 255.255.255.0
                new byte[] { 192, 168, 1, 1 }.CopyTo(record0, 12);  // gateway
                for (int i = 0; i < 5; i++) record0[112 + i] = (byte)"GATE1"[i];
                module.Records[0xf8] = record0;
                module.Records[0xe1] = new byte[34];
                module.Records[0xe4] = new byte[] { 0x4a, 0x4f, 0x45, 0x59, 0, 0 };

                var device = new BaseLormerioDevice(IPAddress.Loopback);
                Assert.True(device.LoadConfiguration());
                Assert.Equal(IPAddress.Parse("192.168.1.50"), device.ConfigIpAddress);
                Assert.Equal(IPAddress.Parse("255.255.255.0"), device.ConfigSubnet);
                Assert.Equal("GATE1", device.DHCPName);
                Assert.True(device.IsTallatraPanel);

                Assert.False(device.SaveConfiguration());           // nothing changed, nothing written
                device.ConfigIpAddress = IPAddress.Parse("10.1.2.3");
                device.DHCPName = "DOOR7";
                Assert.True(device.SaveConfiguration());

                var reloaded = new BaseLormerioDevice(IPAddress.Loopback);
                Assert.True(reloaded.LoadConfiguration());
                Assert.Equal(IPAddress.Parse("10.1.2.3"), reloaded.ConfigIpAddress);
                Assert.Equal(IPAddress.Parse("255.255.255.0"), reloaded.ConfigSubnet);
                Assert.Equal(IPAddress.Parse("192.168.1.1"), reloaded.ConfigGateway);
                Assert.Equal("DOOR7", reloaded.DHCPName);
            }
        }

        [Fact]
        public void SavingRecordZeroKeepsItsOwnPasswordBesideTheSecurityPassword()
        {
            using (var module = new LoopbackModule("X5", 6, 0x50))
            {
                byte[] record0 = new byte[120];
                for (int i = 0; i < 4; i++) record0[8 + i] = (byte)"ab12"[i];
                module.Records[0xf8] = record0;
                byte[] record1 = new byte[34];
                for (int i = 0; i < 8; i++) record1[17 + i] = (byte)"SECRETPW"[i];
                module.Records[0xe1] = record1;
                module.Records[0xe4] = new byte[] { 0x4a, 0x4f, 0x45, 0x59, 0, 0 };

                var device = new BaseLormerioDevice(IPAddress.Loopback);
                Assert.True(device.LoadConfiguration());
                device.DHCPName = "DOOR7";
                Assert.True(device.SaveConfiguration());
                Assert.Equal("ab12", System.Text.Encoding.ASCII.GetString(module.Records[0xf8], 8, 4));
            }
        }

        // The module closes the connection without the answer: a record it does not have, a write it does not take.
        [Fact]
        public void AModuleThatClosesWithoutAnsweringFailsTheCallInsteadOfHangingIt()
        {
            using (var module = new LoopbackModule("X5", 6, 0x50))
            {
                module.Records[0xe4] = new byte[] { 0x4a, 0x4f, 0x45, 0x59, 0, 0 };
                var device = new BaseLormerioDevice(IPAddress.Loopback);

                Task<bool> load = Task.Run(() => device.LoadConfiguration());
                Assert.True(load.Wait(30000));
                Assert.False(load.Result);
                Assert.True(Task.Run(() => device.SetOemIdToAlarmLockInterfaceModule()).Wait(30000));
            }
        }
    }
}
